/*
 * Binds an integer id to a long end_date as two required varint fields of a protobuf-net message,
 * both written even when 0.
 */
using System;
using ProtoBuf;

namespace selrizo
{
    [global::System.Serializable, ProtoContract(Name = @"Subscription")]
    public class Subscription : global::ProtoBuf.IExtensible
    {
        public Subscription() { }

        private int _id;
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private long _end_date;
        /// <summary>
        /// end_date is a long, so values beyond int range survive a round trip. This class does not
        /// fix its unit.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"end_date", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long end_date
        {
            get { return _end_date; }
            set { _end_date = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
