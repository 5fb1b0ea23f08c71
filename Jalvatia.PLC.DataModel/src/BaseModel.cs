/*
 * Holds the parent ID, GUID and name that project and machine models share.
 */
namespace Jalvatia.PLC.DataModel
{
    public class BaseModel
    {
        public string ParentID { get; set; }
        public string GUID { get; set; }
        public string Name { get; set; }
    }
}
