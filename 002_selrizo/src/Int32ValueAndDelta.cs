/*
 * Pairs a 32-bit value with a 32-bit delta, both required, so each is always written.
 */
using ProtoBuf;
using System;

namespace selrizo
{
    [Serializable, ProtoContract(Name = "Int32ValueAndDelta")]
    public class Int32ValueAndDelta : IExtensible
    {
        private int _value;
        private int _delta;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "value", DataFormat = DataFormat.TwosComplement)]
        public int value
        {
            get { return this._value; }
            // In this setter, value is the implicit setter parameter, not the property. So
            // `this._value = value` stores the incoming number.
            set { this._value = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "delta", DataFormat = DataFormat.TwosComplement)]
        public int delta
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
