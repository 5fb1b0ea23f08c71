/*
 * Holds one controller tag's address texts, descriptive texts, data type and maker as plain
 * settable properties. Only Key has behaviour: setting it through a CTag reference stores the
 * value in the base object and then raises KeyChanged. Clone and Dispose both clear the event's
 * handlers.
 */
using System;

namespace Jalvatia.Common
{
    /// <summary>
    /// One controller address shown as a chart row: its key, address texts, data type and maker.
    /// </summary>
    [Serializable]
    public class CTag : CObject, ITag
    {
        public event EventHandler KeyChanged;

        /// <summary>
        /// The `new` keyword hides the base property rather than overriding it, so an assignment
        /// made through a CObject-typed reference skips KeyChanged.
        /// </summary>
        public new string Key
        {
            get { return base.Key; }
            set
            {
                base.Key = value;
                // The event is raised after the value is stored, so handlers read the new key. It
                // fires even when the value is unchanged.
                KeyChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public string Group { get; set; } = "";
        public string Device { get; set; } = "";
        public string Channel { get; set; } = "";
        public string Address { get; set; } = "";
        public int Size { get; set; }
        public string Name { get; set; } = "";
        public string Comment { get; set; } = "";
        public string Remark { get; set; } = "";
        public string Program { get; set; } = "";
        public string LSMonitoringAddress { get; set; } = "";
        public EMDataType DataType { get; set; }
        public EMPLCMaker PLCMaker { get; set; } = EMPLCMaker.None;
        public bool IsCutting { get; set; }
        public bool IsFragmentMode { get; set; }

        /// <summary>
        /// "BIT" for an on/off tag, "WORD" for a word, else the type's name.
        /// </summary>
        public string EnumToStringDataType
        {
            get
            {
                if (DataType == EMDataType.Bool) return "BIT";
                if (DataType == EMDataType.Word) return "WORD";
                return CommonUtils.GetEnumDescription(DataType);
            }
        }

        public object Clone()
        {
            CTag tag = (CTag)MemberwiseClone();
            // MemberwiseClone copies the delegate field as well, so without this the copy would
            // call the original's subscribers.
            tag.KeyChanged = null;
            return tag;
        }

        public void Dispose()
        {
            // Only detaches handlers; no other state is released.
            KeyChanged = null;
        }
    }
}
