/*
 * Describes one block of PLC addresses to read: a start address, data type and size given as text,
 * plus a state and a check flag, with helpers that turn stored text back into those values.
 */
using System;
using System.ComponentModel;

namespace Jalvatia.PLC.DataModel
{
    public class BlockContactModel : BaseContactModel
    {
        /// <summary>
        /// Browsable(false) keeps State, Remark and IsChecked out of grids and property views that
        /// honor the attribute.
        /// </summary>
        [Browsable(false)]
        public CONTACT_STATE State { get; set; }

        [Browsable(false)]
        public string Remark { get; set; }

        [Browsable(false)]
        public bool IsChecked { get; set; }
        public string Address { get; set; }
        public string DataType { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Size is text that MachineModel.Convert2ContactList parses as the number of addresses to
        /// expand.
        /// </summary>
        public string Size { get; set; }

        public BlockContactModel()
        {

        }

        public BlockContactModel(string address, string datatype, string comment, string size)
        {
            Address = address;
            DataType = datatype;
            Comment = comment;
            Size = size;
        }

        /// <summary>
        /// Returns the value whose name equals the text exactly, without assigning State; any other
        /// text, case differences included, gives TOTAL, and a null argument throws.
        /// </summary>
        public CONTACT_STATE SetState(string state)
        {
            if (state.Equals("NONE"))
            {
                return  CONTACT_STATE.NONE;
            }
            else if (state.Equals("수집접점"))
            {
                return CONTACT_STATE.수집접점;
            }
            else if (state.Equals("필터접점"))
            {
                return CONTACT_STATE.필터접점;
            }
            else if (state.Equals("사용자접점"))
            {
                return CONTACT_STATE.사용자접점;
            }
            else if (state.Equals("가상접점"))
            {
                return CONTACT_STATE.가상접점;
            }
            else
            {
                return  CONTACT_STATE.TOTAL;
            }
        }

        /// <summary>
        /// Only the exact text True gives true, so true or TRUE give false.
        /// </summary>
        public bool SetChecked(string Ischecked)
        {
            return Ischecked.Equals("True");
        }
    }
}
