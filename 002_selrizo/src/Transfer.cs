/*
 * Carries a list of TransferKicker entries as repeated field 1 and an optional TransferMeta as
 * field 2 of a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace selrizo
{
    [global::System.Serializable, ProtoContract(Name = @"Transfer")]
    public class Transfer : global::ProtoBuf.IExtensible
    {
        public Transfer() { }

        private readonly global::System.Collections.Generic.List<TransferKicker> _kickers = new global::System.Collections.Generic.List<TransferKicker>();
        [ProtoMember(1, Name = @"kickers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TransferKicker> kickers
        {
            get { return _kickers; }
        }

        private TransferMeta _transfer_meta;
        /// <summary>
        /// transfer_meta is optional and defaults to null, so it is left out of the output while
        /// null. It also stays null after reading a message without field 2, so callers need a null
        /// check before using it.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"transfer_meta", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TransferMeta transfer_meta
        {
            get { return _transfer_meta; }
            set { _transfer_meta = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
