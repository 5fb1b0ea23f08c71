/*
 * A list of time zones; Dispose clears it without disposing the items.
 */
using System;
using System.Collections.Generic;

namespace Jalvatia.Fendaza
{
    public class CTimeZoneS : List<CTimeZone>, IDisposable
    {
        public void Dispose()
        {
            Clear();
        }
    }
}
