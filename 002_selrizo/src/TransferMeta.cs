/*
 * Holds two required long values, update_time and daily_time, and a required int quantity as
 * fields 1 to 3 of a protobuf-net message. Transfer can carry one of these as its optional field.
 */
using System;
using ProtoBuf;

namespace selrizo
{
    [global::System.Serializable, ProtoContract(Name = @"TransferMeta")]
    public class TransferMeta : global::ProtoBuf.IExtensible
    {
        public TransferMeta() { }

        private long _update_time;
        [ProtoMember(1, IsRequired = true, Name = @"update_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long update_time
        {
            get { return _update_time; }
            set { _update_time = value; }
        }
        /// <summary>
        /// All three values are plain varints written on every serialization. A zero is therefore
        /// always present on the wire, and a reader cannot use absence to detect an unset value.
        /// </summary>
        private long _daily_time;
        [ProtoMember(2, IsRequired = true, Name = @"daily_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long daily_time
        {
            get { return _daily_time; }
            set { _daily_time = value; }
        }
        private int _quantity;
        [ProtoMember(3, IsRequired = true, Name = @"quantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
