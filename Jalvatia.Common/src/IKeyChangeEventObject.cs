/*
 * Keyed object that also raises KeyChanged, marked for MsgPack runtime-type serialization.
 */
using System;
using MsgPack.Serialization;

namespace Jalvatia.Common
{
    [MessagePackRuntimeType]
    public interface IKeyChangeEventObject : IKeyObject
    {
        event EventHandler KeyChanged;
    }
}
