/*
 * Carries one required long, mulct_end, which is written even when it is 0.
 */
using ProtoBuf;
using System;

namespace selrizo
{
    [Serializable, ProtoContract(Name = "LeavePvPMulct")]
    public class LeavePvPMulct : IExtensible
    {
        private long _mulct_end;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "mulct_end", DataFormat = DataFormat.TwosComplement)]
        public long mulct_end
        {
            get { return this._mulct_end; }
            set { this._mulct_end = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
