/*
 * Defines contact kinds and states, where several extra names share the value of a main one, and
 * the single-address contact that MachineModel keeps by address. Because aliases share values,
 * comparing State with ON or SELECTED is the same as comparing it with 수집접점, and ToString on such
 * a value may return any of its names. Except where noted, the constructors start a contact in
 * state NONE and kind BASE, with CurValue set to -1.
 */
using System;
using System.ComponentModel;

namespace Jalvatia.PLC.DataModel
{
    public enum CONTACT_KIND
    {
        BASE = 0,
        USER,
        TAG,
        /// <summary>
        /// Contact equals BASE (0) and DEVICE equals USER (1), so a filter using either name
        /// selects the same contacts.
        /// </summary>
        Contact = BASE,
        DEVICE = USER,
    }

    public enum CONTACT_STATE
    {
        NONE = 0,
        수집접점,
        필터접점,
        사용자접점,
        가상접점,
        TOTAL,

        // A contact to collect: the selection on the machine tab, the blocks to read and the
        // alive-check contacts are all in this one state.
        ON = 수집접점, USE = 수집접점, ACTIVE = 수집접점, SELECTED = 수집접점, SELECTION = 수집접점,
        WRITE = 수집접점, ACTIVATION = 수집접점, MONITORING = 수집접점,
        // Not selected.
        UNKNOWN = NONE, Absence = NONE,
        // Contacts kept by a filter, and user contacts.
        Connect = 필터접점, ADD = 사용자접점,
        // Lists that cover every contact.
        CHECK = TOTAL, BLOCK = TOTAL
    }

    public class ContactModel : BaseContactModel
    {
        [Browsable(false)]
        public CONTACT_STATE State { get; set; }
        [Browsable(false)]
        public CONTACT_KIND Kind { get; set; }
        [Browsable(false)]
        public string Type { get; set; }
        [Browsable(false)]
        public string Scope { get; set; }
        /// <summary>
        /// Label stays null unless the constructor that takes it is used.
        /// </summary>
        [Browsable(false)]
        public string Label { get; set; }
        [Browsable(false)]
        public string Property { get; set; }
        [Browsable(false)]
        public string CurValue { get; set; }
        [Browsable(false)]
        public DateTime startTime { get; set; }
        [Browsable(false)]
        public DateTime endTime { get; set; }

        /// <summary>
        /// Leaves Label null and sets Remark to empty text.
        /// </summary>
        public ContactModel(string type, string scope, string address, string dataType, string property, string comment)
        {
            State = CONTACT_STATE.NONE;
            Kind = CONTACT_KIND.BASE;
            CurValue = "-1";
            Remark = string.Empty;

            Type = type;
            Scope = scope;
            Address = address;
            DataType = dataType;
            Property = property;
            Comment = comment;
        }

        /// <summary>
        /// Label defaults to empty text when omitted.
        /// </summary>
        public ContactModel(string type, string scope, string address, string dataType, string property, string comment, string remark, string label = "")
        {
            State = CONTACT_STATE.NONE;
            Kind = CONTACT_KIND.BASE;
            CurValue = "-1";
            Type = type;
            Scope = scope;
            Label = label;
            Address = address;
            DataType = dataType;
            Property = property;
            Comment = comment;
            Remark = remark;
        }

        /// <summary>
        /// Needs at least eight items, in the order type, scope, kind, address, data type,
        /// property, comment, remark, or it throws. The kind text goes through Enum.Parse, which
        /// accepts a member name or a number and throws on anything else. State keeps its default
        /// NONE and CurValue stays null.
        /// </summary>
        public ContactModel(params string[] arrData)
        {
            Type = arrData[0];
            Scope = arrData[1];
            Kind = (CONTACT_KIND)Enum.Parse( typeof(CONTACT_KIND), arrData[2]);
            Address = arrData[3];
            DataType = arrData[4];
            Property = arrData[5];
            Comment = arrData[6];
            Remark = arrData[7];
        }

        /// <summary>
        /// Takes kind and state from the caller; Label stays null.
        /// </summary>
        public ContactModel(CONTACT_KIND kind, CONTACT_STATE state, string type, string scope, string address, string dataType, string property, string comment)
        {
            CurValue = "-1";
            Remark = string.Empty;

            Kind = kind;
            State = state;
            Type = type;
            Scope = scope;
            Address = address;
            DataType = dataType;
            Property = property;
            Comment = comment;
        }
    }
}
