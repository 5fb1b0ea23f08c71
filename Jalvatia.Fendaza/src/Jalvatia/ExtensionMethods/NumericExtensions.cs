namespace Jalvatia.ExtensionMethods
{
    public static class NumericExtensions
    {
        /// <summary>
        /// The value clamped to min..max, both inclusive: 5 in 0..3 gives 3, -2 gives 0.
        /// </summary>
        public static int LimitToRange(this int iValue, int iMin, int iMax)
        {
            if (iValue < iMin)
            {
                return iMin;
            }
            if (iValue > iMax)
            {
                return iMax;
            }
            return iValue;
        }
    }
}
