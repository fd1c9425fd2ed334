/*
 * Carries a booster count together with a delta as two required int members. Both are written even
 * when they are 0.
 */
using ProtoBuf;
using System;

namespace selrizo
{
    [Serializable, ProtoContract(Name = "BoostersChange")]
    public class BoostersChange : IExtensible
    {
        private int _boosters;
        /// <summary>
        /// The class stores delta as given and never derives it from boosters. Keeping the two
        /// consistent is up to whoever fills them in.
        /// </summary>
        private int _delta;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "boosters", DataFormat = DataFormat.TwosComplement)]
        public int boosters
        {
            get { return this._boosters; }
            set { this._boosters = value; }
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
