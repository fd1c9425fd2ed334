/*
 * Reports the outcome of joining an alliance: the alliance id and a reply value, both required
 * protobuf members.
 */
using ProtoBuf;
using System;

namespace selrizo
{
    [Serializable, ProtoContract(Name = "JoiningToAlliance")]
    public class JoiningToAlliance : IExtensible
    {
        private long _alliance_id;
        private ReplyToJoin _reply;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "alliance_id", DataFormat = DataFormat.TwosComplement)]
        public long alliance_id
        {
            get { return this._alliance_id; }
            set { this._alliance_id = value; }
        }

        /// <summary>
        /// ReplyToJoin travels as its integer value, so its members' numbering must match on both
        /// ends.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "reply", DataFormat = DataFormat.TwosComplement)]
        public ReplyToJoin reply
        {
            get { return this._reply; }
            set { this._reply = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
