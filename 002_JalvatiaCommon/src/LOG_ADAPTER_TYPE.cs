namespace Jalvatia.Common
{
    /// <summary>
    /// Log storage format to use.
    /// </summary>
    public enum LOG_ADAPTER_TYPE
    {
        StreamWriter, Xml, Json, DB
    }
}
