/*
 * Combines an integer id, an Int64ValueAndDelta currency, a ResourceType currency_type and a
 * Kicker into one protobuf-net message, all four required. The two class-typed members are written
 * as nested length-prefixed messages, and the id and enum as varints.
 */
using System;
using ProtoBuf;

namespace selrizo
{
    [global::System.Serializable, ProtoContract(Name = @"PurchaseKicker")]
    public class PurchaseKicker : global::ProtoBuf.IExtensible
    {
        public PurchaseKicker() { }

        private int _id;
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private Int64ValueAndDelta _currency;
        /// <summary>
        /// A new instance holds null in currency and kicker until the caller assigns them, because
        /// the class never sets either one.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Int64ValueAndDelta currency
        {
            get { return _currency; }
            set { _currency = value; }
        }
        private ResourceType _currency_type;
        [ProtoMember(3, IsRequired = true, Name = @"currency_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ResourceType currency_type
        {
            get { return _currency_type; }
            set { _currency_type = value; }
        }
        private Kicker _kicker;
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
