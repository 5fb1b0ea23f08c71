/*
 * Holds the address, data type, comment and remark text that the contact models share.
 */
namespace Jalvatia.PLC.DataModel
{
    public class BaseContactModel
    {
        public string Address { get; set; }
        public string DataType { get; set; }
        public string Comment { get; set; }
        public string Remark { get; set; }
    }
}
