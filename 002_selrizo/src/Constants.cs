/*
 * Holds a single configurable value, the chat delimiter, which defaults to "|" and is a
 * protobuf-net contract with one optional member.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace selrizo
{
    [Serializable, ProtoContract(Name = "Constants")]
    public class Constants : IExtensible
    {
        /// <summary>
        /// The initializer must stay equal to the DefaultValue below. With initializer "x", a "|"
        /// sent would be skipped as default and read back as "x".
        /// </summary>
        private string _chat_delimiter = "|";
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = "chat_delimiter", DataFormat = DataFormat.Default), DefaultValue("|")]
        public string chat_delimiter
        {
            get { return this._chat_delimiter; }
            set { this._chat_delimiter = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
