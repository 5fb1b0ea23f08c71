/*
 * Defines a named tag contact with start and end addresses and integer conditions. Each instance
 * draws a new GUID at construction, and MachineModel uses that GUID as its key.
 */
using System;

namespace Jalvatia.PLC.DataModel
{
    public class TagContactModel : BaseContactModel
    {
        public string GUID { get; set; }
        public string StartAddress { get; set; }
        public int StartCondition { get; set; }
        public string EndAddress { get; set; }
        public int EndCondition { get; set; }

        public TagContactModel()
        {
            GUID = Guid.NewGuid().ToString();
        }

        public TagContactModel(string name, string startAddress, int startCondition, string endAddress, int endCondition, string remark)
        {
            GUID = Guid.NewGuid().ToString();
            // Adds a leading * when it is missing, so Run becomes *Run and *Run stays as is; a
            // null name throws.
            if (!name.StartsWith("*"))
            {
                name = "*" + name;
            }
            
            Address = name;
            StartAddress = startAddress;
            StartCondition = startCondition;
            EndAddress = endAddress;
            EndCondition = endCondition;
            Remark = remark;
        }
    }
}
