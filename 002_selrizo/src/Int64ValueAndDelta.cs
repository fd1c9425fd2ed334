/*
 * Pairs a 64-bit value with a 64-bit delta, both required protobuf members written even when they
 * are 0.
 */
using ProtoBuf;
using System;

namespace selrizo
{
    [Serializable, ProtoContract(Name = "Int64ValueAndDelta")]
    public class Int64ValueAndDelta : IExtensible
    {
        private long _value;
        private long _delta;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "value", DataFormat = DataFormat.TwosComplement)]
        public long value
        {
            get { return this._value; }
            set { this._value = value; }
        }

        /// <summary>
        /// TwosComplement makes any negative delta a ten-byte varint on the wire.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "delta", DataFormat = DataFormat.TwosComplement)]
        public long delta
        {
            get { return this._delta; }
            set { this._delta = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
