/*
 * Holds a project's details and the list of its machines, which are looked up by GUID.
 */
using System;
using System.Collections.Generic;

namespace Jalvatia.PLC.DataModel
{
    public class ProjectModel : BaseModel, ICloneable
    {
        public List<MachineModel> MachineList;

        public string Path { get; set; }
        public string CreateUser { get; set; }
        public string CreateDate { get; set; }
        public string ModifyUser { get; set; }
        public string ModifyDate { get; set; }
        public string Comment { get; set; }

        public ProjectModel()
        {
            MachineList = new List<MachineModel>();
        }

        public void EditNewInfo(string guid, string name, string path, string userName, string comment)
        {
            GUID = guid;
            Name = name;
            Path = path;
            CreateUser = userName;
            // Stamps the local time as text in the form yyyy-MM-dd HH:mm:ss; ModifyUser and
            // ModifyDate are left as they were.
            CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Comment = comment;
        }

        public void AddMachine(MachineModel machine)
        {
            MachineList.Add(machine);
        }

        public void RemoveMachine(MachineModel machine)
        {
            // Removes the first entry equal to machine; MachineModel and BaseModel do not override
            // Equals, so this means the same object.
            MachineList.Remove(machine);
        }

        public MachineModel GetMachineByGUID(string guid)
        {
            return MachineList.Find(x => x.GUID.Equals(guid));
        }

        public int GetMachineRowHandle(string guid)
        {
            // Returns -1 when no machine has the GUID, where GetMachineByGUID returns null.
            return MachineList.FindIndex(x => x.GUID.Equals(guid));
        }

        public object Clone()
        {
            // MemberwiseClone is shallow, so the copy shares the same MachineList and machine
            // objects.
            return this.MemberwiseClone();
        }
    }
}
