/*
 * Describes one entry of Transfer.kickers as a protobuf-net message: a required id, an integer
 * price, a ResourceType price_type and a nested Kicker.
 */
using System;
using ProtoBuf;

namespace selrizo
{
    [global::System.Serializable, ProtoContract(Name = @"TransferKicker")]
    public class TransferKicker : global::ProtoBuf.IExtensible
    {
        public TransferKicker() { }

        private int _id;
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _price;
        /// <summary>
        /// price is a plain int varint, unlike the nested message PurchaseKicker uses for its
        /// currency, so an amount above int range cannot be held here.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }
        private ResourceType _price_type;
        [ProtoMember(3, IsRequired = true, Name = @"price_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ResourceType price_type
        {
            get { return _price_type; }
            set { _price_type = value; }
        }
        private Kicker _kicker;
        /// <summary>
        /// kicker is a required nested message, and a new instance leaves it null until it is
        /// assigned.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"kicker", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Kicker kicker
        {
            get { return _kicker; }
            set { _kicker = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
