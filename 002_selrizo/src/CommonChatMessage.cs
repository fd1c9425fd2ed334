/*
 * Holds the fields shared by every chat message: sender id, sender display name, text and date,
 * all required, plus an optional tshirt. Other chat contracts embed it as their common_message.
 * protobuf-net does the encoding from the attributes, and the extension object keeps unknown
 * fields.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace selrizo
{
    [Serializable, ProtoContract(Name = "CommonChatMessage")]
    public class CommonChatMessage : IExtensible
    {
        private long _sender_id;
        private string _sender_display_name;
        private string _text;
        private long _date;
        private Tshirt _tshirt;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "sender_id", DataFormat = DataFormat.TwosComplement)]
        public long sender_id
        {
            get { return this._sender_id; }
            set { this._sender_id = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "sender_display_name", DataFormat = DataFormat.Default)]
        public string sender_display_name
        {
            get { return this._sender_display_name; }
            set { this._sender_display_name = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = "text", DataFormat = DataFormat.Default)]
        public string text
        {
            get { return this._text; }
            set { this._text = value; }
        }

        /// <summary>
        /// Stored as a raw long. This class does no conversion to or from any date type, and a
        /// negative value costs ten bytes under TwosComplement.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = "date", DataFormat = DataFormat.TwosComplement)]
        public long date
        {
            get { return this._date; }
            set { this._date = value; }
        }

        /// <summary>
        /// Written only when not null, and left null after reading when field 5 is absent.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = "tshirt", DataFormat = DataFormat.Default), DefaultValue(default(Tshirt))]
        public Tshirt tshirt
        {
            get { return this._tshirt; }
            set { this._tshirt = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
