/*
 * PLC tag contract covering key, group, device, channel, address, size, comment, remark and data
 * type, plus clone, dispose and a KeyChanged event. Its Key redeclares the inherited one.
 */
using System;
using MsgPack.Serialization;

namespace Jalvatia.Common
{
    [MessagePackRuntimeType]
    public interface ITag : IKeyChangeEventObject, IKeyObject, ICloneable, IDisposable
    {
        String Key { get; set; }
        String Group { get; set; }
        String Device { get; set; }
        String Channel { get; set; }
        String Address { get; set; }
        int Size { get; set; }
        String Comment { get; set; }
        String Remark { get; set; }
        EMDataType DataType { get; set; }
    }
}
