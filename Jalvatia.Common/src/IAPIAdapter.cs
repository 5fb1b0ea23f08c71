/*
 * Adapter contract with a single call that requests data.
 */
namespace Jalvatia.Common
{
    public interface IAPIAdapter
    {
        void RequestData();
    }
}
