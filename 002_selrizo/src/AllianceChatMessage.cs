/*
 * Pairs an alliance id with the shared chat message body as a two-field protobuf contract. Both
 * members are required, so alliance_id is written even when it holds 0.
 */
using ProtoBuf;
using System;

namespace selrizo
{
    [Serializable, ProtoContract(Name = "AllianceChatMessage")]
    public class AllianceChatMessage : IExtensible
    {
        private long _alliance_id;
        private CommonChatMessage _common_message;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "alliance_id", DataFormat = DataFormat.TwosComplement)]
        public long alliance_id
        {
            get { return this._alliance_id; }
            set { this._alliance_id = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "common_message", DataFormat = DataFormat.Default)]
        public CommonChatMessage common_message
        {
            get { return this._common_message; }
            set { this._common_message = value; }
        }

        /// <summary>
        /// Gives protobuf-net a place for fields whose numbers this class does not declare. It is
        /// created on first need when createIfMissing is true, so those fields survive a round
        /// trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
