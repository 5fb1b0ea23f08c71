// Stand-in for the MsgPack.Cli serializer attributes (the package is not served here).
// Only the two marker attributes the project puts on its keys and interfaces; no serializer.
using System;

namespace MsgPack.Serialization
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class MessagePackMemberAttribute : Attribute
    {
        public MessagePackMemberAttribute(int id) { Id = id; }

        public int Id { get; private set; }
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class MessagePackRuntimeTypeAttribute : Attribute
    {
    }
}
