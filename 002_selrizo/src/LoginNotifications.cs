/*
 * Bundles what is sent at login: four optional sub-messages (season change, alliance joining,
 * leave-pvp mulct and promo notification) and a required transfers_updated flag. Each sub-message
 * appears on the wire only when it is not null, and reads back as null when absent. Code reading
 * this must null-check each one. The flag is always written, so false is distinguishable from
 * missing.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace selrizo
{
    [Serializable, ProtoContract(Name = "LoginNotifications")]
    public class LoginNotifications : IExtensible
    {
        private SeasonChange _season_change;
        private JoiningToAlliance _joining_to_alliance;
        private LeavePvPMulct _leave_pvp_mulct;
        private PromoNotification _promo_notification;
        private bool _transfers_updated;
        private IExtension extensionObject;

        /// <summary>
        /// DefaultValue is null here and on fields 2 to 4, so protobuf-net omits any of them that
        /// hold no object.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "season_change", DataFormat = DataFormat.Default), DefaultValue(default(SeasonChange))]
        public SeasonChange season_change
        {
            get { return this._season_change; }
            set { this._season_change = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = "joining_to_alliance", DataFormat = DataFormat.Default), DefaultValue(default(JoiningToAlliance))]
        public JoiningToAlliance joining_to_alliance
        {
            get { return this._joining_to_alliance; }
            set { this._joining_to_alliance = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = "leave_pvp_mulct", DataFormat = DataFormat.Default), DefaultValue(default(LeavePvPMulct))]
        public LeavePvPMulct leave_pvp_mulct
        {
            get { return this._leave_pvp_mulct; }
            set { this._leave_pvp_mulct = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = "promo_notification", DataFormat = DataFormat.Default), DefaultValue(default(PromoNotification))]
        public PromoNotification promo_notification
        {
            get { return this._promo_notification; }
            set { this._promo_notification = value; }
        }

        /// <summary>
        /// This is the only required member of the five. It is written on every serialization,
        /// including when it is false.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = "transfers_updated", DataFormat = DataFormat.Default)]
        public bool transfers_updated
        {
            get { return this._transfers_updated; }
            set { this._transfers_updated = value; }
        }

        /// <summary>
        /// Keeps any fields numbered above 5, or otherwise undeclared, so they pass through a read
        /// and write unchanged.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
