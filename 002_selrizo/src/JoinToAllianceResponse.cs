/*
 * Answers a request to join an alliance with the alliance's id and a flag for whether approval is
 * still needed. Both members are required.
 */
using ProtoBuf;
using System;

namespace selrizo
{
    [Serializable, ProtoContract(Name = "JoinToAllianceResponse")]
    public class JoinToAllianceResponse : IExtensible
    {
        private long _alliace_id;
        private bool _need_to_approval;
        private IExtension extensionObject;

        /// <summary>
        /// The binary encoding identifies this member only by number 1. The spelling in Name
        /// matters only to name-based uses, not to the bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "alliace_id", DataFormat = DataFormat.TwosComplement)]
        public long alliace_id
        {
            get { return this._alliace_id; }
            set { this._alliace_id = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "need_to_approval", DataFormat = DataFormat.Default)]
        public bool need_to_approval
        {
            get { return this._need_to_approval; }
            set { this._need_to_approval = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
