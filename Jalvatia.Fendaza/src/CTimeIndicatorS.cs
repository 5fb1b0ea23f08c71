/*
 * A list of time indicators whose Dispose just empties the list.
 */
using System;
using System.Collections.Generic;

namespace Jalvatia.Fendaza
{
    public class CTimeIndicatorS : List<CTimeIndicator>, IDisposable
    {
        public void Dispose()
        {
            this.Clear();
        }
    }
}
