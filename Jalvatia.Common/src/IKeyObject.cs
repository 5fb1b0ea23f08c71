/*
 * Object identified by a settable string Key, marked for MsgPack runtime-type serialization.
 */
using MsgPack.Serialization;
using System;

namespace Jalvatia.Common
{
    [MessagePackRuntimeType]
    public interface IKeyObject
    {
        String Key { get; set; }
    }
}
