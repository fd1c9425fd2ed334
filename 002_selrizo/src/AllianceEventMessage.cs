/*
 * Describes one event in an alliance's history: which alliance, the event type, the member's name
 * and a date, with an optional tshirt and new role. The first four members are required. tshirt
 * and new_role are written only when they differ from their declared defaults. Reading and writing
 * are done entirely by protobuf-net from the attributes. Unknown fields are kept in the extension
 * object.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace selrizo
{
    [Serializable, ProtoContract(Name = "AllianceEventMessage")]
    public class AllianceEventMessage : IExtensible
    {
        private long _alliance_id;
        /// <summary>
        /// The enum travels as its integer value in a varint, per TwosComplement.
        /// </summary>
        private AllianceEventType _type;
        private string _member_name;
        private long _date;
        private Tshirt _tshirt;
        private AllianceRole _new_role;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "alliance_id", DataFormat = DataFormat.TwosComplement)]
        public long alliance_id
        {
            get { return this._alliance_id; }
            set { this._alliance_id = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public AllianceEventType type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = "member_name", DataFormat = DataFormat.Default)]
        public string member_name
        {
            get { return this._member_name; }
            set { this._member_name = value; }
        }

        /// <summary>
        /// No member uses field number 4. Data arriving under 4 is not bound to a property and
        /// lands in the extension object instead.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = "date", DataFormat = DataFormat.TwosComplement)]
        public long date
        {
            get { return this._date; }
            set { this._date = value; }
        }

        /// <summary>
        /// A null tshirt is never written, and a missing field 6 leaves it null after reading.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = "tshirt", DataFormat = DataFormat.Default), DefaultValue(default(Tshirt))]
        public Tshirt tshirt
        {
            get { return this._tshirt; }
            set { this._tshirt = value; }
        }

        /// <summary>
        /// protobuf-net leaves this member off the wire whenever it equals A_MEMEBER. A reader that
        /// finds no field 7 keeps whatever _new_role held after construction.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = "new_role", DataFormat = DataFormat.TwosComplement), DefaultValue(AllianceRole.A_MEMEBER)]
        public AllianceRole new_role
        {
            get { return this._new_role; }
            set { this._new_role = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
