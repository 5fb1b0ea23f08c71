/*
 * Base for API adapters: the adapter type is fixed by the constructor and is read-only afterwards,
 * and each subclass supplies RequestData.
 */
namespace Jalvatia.Common
{
    public abstract class BaseAPIAdapter : IAPIAdapter
    {     
        public API_ADAPTER_TYPE AdapterType
        {
            get;
            private set;
        }
        
        public BaseAPIAdapter(API_ADAPTER_TYPE adapterType)
        {
            this.AdapterType = adapterType;
        }

        public abstract void RequestData();
    }
}
