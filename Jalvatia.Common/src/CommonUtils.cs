using System;
using System.ComponentModel;
using System.Linq;

namespace Jalvatia.Common
{
    public static class CommonUtils
    {
        /// <summary>
        /// Maker text of a machine ("LS", "MITSUBISHI") to its PLC type. Any other maker gives a
        /// value outside PLC_TYPE, for which no manager is made.
        /// </summary>
        public static PLC_TYPE GetPLCTypefromMakerStr(string maker)
        {
            PLC_TYPE plcType;
            if (maker != null && Enum.TryParse(maker, true, out plcType)) return plcType;
            return (PLC_TYPE)(-1);
        }

        /// <summary>
        /// Letters before the first digit of an address, e.g. "D100" gives "D".
        /// </summary>
        public static string GetAddressHeader(string address)
        {
            if (string.IsNullOrEmpty(address)) return "";
            return new string(address.TakeWhile(c => !char.IsDigit(c)).ToArray());
        }

        /// <summary>
        /// The [Description] text of an enum value, or its name when it has none.
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attr = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attr == null ? value.ToString() : attr.Description;
        }
    }
}
