using System;
using ProtoBuf;

namespace selrizo
{
    /// <summary>
    /// Pairs two required integers in a small protobuf-net message, written as fields 1 and 2 in
    /// varint form whether or not they are zero.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name = @"CountryProgress")]
    public class CountryProgress : global::ProtoBuf.IExtensible
    {
        public CountryProgress() { }

        private int _coutryCode;
        [ProtoMember(1, IsRequired = true, Name = @"coutryCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int coutryCode
        {
            get { return _coutryCode; }
            set { _coutryCode = value; }
        }
        private int _stage;
        [ProtoMember(2, IsRequired = true, Name = @"stage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stage
        {
            get { return _stage; }
            set { _stage = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Creates the extension store lazily, only when called with createIfMissing true, so a
        /// message that never met unknown fields keeps it null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
