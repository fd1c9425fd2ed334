/*
 * Wraps one chat message of any kind: a required type and four optional sub-messages for common,
 * ads, alliance-event and alliance chat. Each sub-message is written only when it is not null, and
 * read back as null when absent. The class itself does not tie type to which sub-message is set.
 * Readers must check the relevant property for null before use.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace selrizo
{
    [Serializable, ProtoContract(Name = "ChatMessage")]
    public class ChatMessage : IExtensible
    {
        /// <summary>
        /// Required, so the type is always written, even when it is the enum's zero value.
        /// </summary>
        private ChatMessageType _type;
        private CommonChatMessage _common_message;
        private AdsChatMessage _ads_message;
        private AllianceEventMessage _alliance_event_message;
        private AllianceChatMessage _alliance_message;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public ChatMessageType type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// DefaultValue here is null. protobuf-net therefore skips this member whenever it holds no
        /// object, and the same holds for fields 3 to 5.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "common_message", DataFormat = DataFormat.Default), DefaultValue(default(CommonChatMessage))]
        public CommonChatMessage common_message
        {
            get { return this._common_message; }
            set { this._common_message = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = "ads_message", DataFormat = DataFormat.Default), DefaultValue(default(AdsChatMessage))]
        public AdsChatMessage ads_message
        {
            get { return this._ads_message; }
            set { this._ads_message = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = "alliance_event_message", DataFormat = DataFormat.Default), DefaultValue(default(AllianceEventMessage))]
        public AllianceEventMessage alliance_event_message
        {
            get { return this._alliance_event_message; }
            set { this._alliance_event_message = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = "alliance_message", DataFormat = DataFormat.Default), DefaultValue(default(AllianceChatMessage))]
        public AllianceChatMessage alliance_message
        {
            get { return this._alliance_message; }
            set { this._alliance_message = value; }
        }

        /// <summary>
        /// Lets protobuf-net keep fields with numbers outside 1 to 5, so they are written back
        /// unchanged.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
