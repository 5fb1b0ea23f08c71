/*
 * Binds BaseAPIAdapter to a caller-chosen adapter type; calling RequestData throws
 * NotImplementedException.
 */
using System;

namespace Jalvatia.Common
{ 
    public class WinAPIAdapter : BaseAPIAdapter
    {
        public WinAPIAdapter(API_ADAPTER_TYPE adapterType) : base(adapterType) { }
        public override void RequestData()
        {
            throw new NotImplementedException();
        }
    }   
}
