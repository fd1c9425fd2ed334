/*
 * Carries a chat message to be sent: its type and its text, both required protobuf members.
 */
using ProtoBuf;
using System;

namespace selrizo
{
    [Serializable, ProtoContract(Name = "ChatRequest")]
    public class ChatRequest : IExtensible
    {
        private ChatMessageType _type;
        private string _message;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public ChatMessageType type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// The text goes out exactly as set. This class does no trimming, length checks or
        /// splitting on a delimiter.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "message", DataFormat = DataFormat.Default)]
        public string message
        {
            get { return this._message; }
            set { this._message = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
