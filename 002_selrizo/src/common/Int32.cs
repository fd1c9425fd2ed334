using ProtoBuf;
using System;

namespace common
{
    /// <summary>
    /// Wrapper around one required int, so an optional field of this type can still carry an explicit zero.
    /// </summary>
    [Serializable, ProtoContract(Name = "Int32")]
    public class Int32 : IExtensible
    {
        private int _value;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "value", DataFormat = DataFormat.TwosComplement)]
        public int value
        {
            get { return this._value; }
            set { this._value = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
