/*
 * Base for log entries that adds IDisposable and ICloneable to CObject; Dispose does nothing, and
 * Clone returns null unless a subclass such as CTimeLog overrides it.
 */
using System;

namespace Jalvatia.Common
{
    public class CLogBase : CObject , IDisposable , ICloneable
    {
        public void Dispose()
        {
          
        }

        public virtual Object Clone()
        {
            return null;
        }
    }

}
