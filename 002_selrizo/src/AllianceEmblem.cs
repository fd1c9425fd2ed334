using ProtoBuf;
using System;

namespace selrizo
{
    /// <summary>
    /// Alliance emblem sent with an AdsChatMessage. It declares no members; any fields a peer sends
    /// are kept in the extension object and written back out.
    /// </summary>
    [Serializable, ProtoContract(Name = "AllianceEmblem")]
    public class AllianceEmblem : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
