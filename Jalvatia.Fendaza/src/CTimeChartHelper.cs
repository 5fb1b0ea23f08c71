using System;
using System.Drawing;
using Jalvatia.Common;

namespace Jalvatia.Fendaza
{
    public static class CTimeChartHelper
    {
        /// <summary>
        /// The device letters before the first digit: "D100" gives "D", "SM400" gives "SM".
        /// </summary>
        public static string GetAddressHeader(string sAddress)
        {
            return CommonUtils.GetAddressHeader(sAddress);
        }

        /// <summary>
        /// Address order for sorting: by device letters first, then by the device number, then by
        /// the bit after a dot. Numbers are compared by value whether decimal or hexadecimal
        /// digits, so "D20" comes before "D100", "M1F" before "M20" and "D100.3" before
        /// "D100.10". Letter case is ignored.
        /// </summary>
        public static int SortAddress(string sAddress1, string sAddress2)
        {
            string sHeader1 = GetAddressHeader(sAddress1).ToUpper();
            string sHeader2 = GetAddressHeader(sAddress2).ToUpper();

            int iResult = string.CompareOrdinal(sHeader1, sHeader2);
            if (iResult != 0)
            {
                return iResult;
            }

            string[] saNumber1 = sAddress1.Substring(sHeader1.Length).Split('.');
            string[] saNumber2 = sAddress2.Substring(sHeader2.Length).Split('.');

            for (int i = 0; i < Math.Min(saNumber1.Length, saNumber2.Length); i++)
            {
                iResult = CompareNumberText(saNumber1[i], saNumber2[i]);
                if (iResult != 0)
                {
                    return iResult;
                }
            }

            // "D100" comes before "D100.0".
            return saNumber1.Length.CompareTo(saNumber2.Length);
        }

        public static float MeasureStringWidth(Graphics g, string sText, Font fntFont)
        {
            return g.MeasureString(sText, fntFont).Width;
        }

        public static float MeasureStringHeight(Graphics g, string sText, Font fntFont)
        {
            return g.MeasureString(sText, fntFont).Height;
        }

        /// <summary>
        /// Digit texts by value: leading zeros are dropped, a shorter text is smaller, and texts
        /// of one length compare digit by digit (0-9 before A-F).
        /// </summary>
        private static int CompareNumberText(string sNumber1, string sNumber2)
        {
            string sTrim1 = sNumber1.TrimStart('0').ToUpper();
            string sTrim2 = sNumber2.TrimStart('0').ToUpper();

            if (sTrim1.Length != sTrim2.Length)
            {
                return sTrim1.Length.CompareTo(sTrim2.Length);
            }
            return string.CompareOrdinal(sTrim1, sTrim2);
        }
    }
}
