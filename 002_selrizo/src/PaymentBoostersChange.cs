/*
 * Carries two booster counts, one for the profile and one for VIP, as required int members written
 * even when they are 0.
 */
using ProtoBuf;
using System;

namespace selrizo
{
    [Serializable, ProtoContract(Name = "PaymentBoostersChange")]
    public class PaymentBoostersChange : IExtensible
    {
        private int _profile_boosters;
        private int _vip_boosters;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "profile_boosters", DataFormat = DataFormat.TwosComplement)]
        public int profile_boosters
        {
            get { return this._profile_boosters; }
            set { this._profile_boosters = value; }
        }

        /// <summary>
        /// This is held separately from profile_boosters. The class does not add them together or
        /// compare them.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "vip_boosters", DataFormat = DataFormat.TwosComplement)]
        public int vip_boosters
        {
            get { return this._vip_boosters; }
            set { this._vip_boosters = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
