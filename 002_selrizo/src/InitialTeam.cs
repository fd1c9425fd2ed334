/*
 * Wraps a list of Kicker messages as repeated protobuf-net field 1, writing each element as its
 * own length-prefixed entry. An empty list writes nothing.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace selrizo
{
    [global::System.Serializable, ProtoContract(Name = @"InitialTeam")]
    public class InitialTeam : global::ProtoBuf.IExtensible
    {
        public InitialTeam() { }

        /// <summary>
        /// The list is created once and has no setter, so the deserializer fills it in place.
        /// Reading into an instance that already holds entries appends to them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Kicker> _kickers = new global::System.Collections.Generic.List<Kicker>();
        [ProtoMember(1, Name = @"kickers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Kicker> kickers
        {
            get { return _kickers; }
        }

        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
