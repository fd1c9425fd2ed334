/*
 * Carries one required integer, country_id, as protobuf-net field 1. The property has no notion of
 * unset, so a request whose id was never assigned sends 0.
 */
using System;
using ProtoBuf;

namespace selrizo
{
    [global::System.Serializable, ProtoContract(Name = @"GenerateTeamRequest")]
    public class GenerateTeamRequest : global::ProtoBuf.IExtensible
    {
        public GenerateTeamRequest() { }

        private int _country_id;
        [ProtoMember(1, IsRequired = true, Name = @"country_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int country_id
        {
            get { return _country_id; }
            set { _country_id = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
