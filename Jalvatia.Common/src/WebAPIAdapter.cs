/*
 * Binds BaseAPIAdapter to a caller-chosen adapter type; calling RequestData throws
 * NotImplementedException.
 */
using System;

namespace Jalvatia.Common
{
    public class WebAPIAdapter : BaseAPIAdapter
    {
        public WebAPIAdapter(API_ADAPTER_TYPE adapterType) : base(adapterType) { }
        public override void RequestData()
        {
            throw new NotImplementedException();
        }
    }
    
}
