/*
 * Log storage format choice. Space is another name for StreamWriter.
 */
namespace Jalvatia.Common
{
    public enum LOG_ADAPTER_TYPE
    {
        StreamWriter, Xml, Json, DB,
        Space = StreamWriter, XML = Xml, JSON = Json, DATABASE = DB
    }
}
