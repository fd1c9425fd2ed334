/*
 * Groups the promotion states that can be reported: double boosters, euro and three kickers. Each
 * is an optional nested message. A null member is not written, and an absent field reads back as
 * null. So any combination of the three can be present, including none.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace selrizo
{
    [Serializable, ProtoContract(Name = "PromoNotification")]
    public class PromoNotification : IExtensible
    {
        private DoubleBoosters _double_boosters;
        private Euro _euro;
        private ThreeKickers _three_kickers;
        private IExtension extensionObject;

        /// <summary>
        /// Since DefaultValue is null, protobuf-net never writes a null here. The same rule covers
        /// euro and three_kickers.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "double_boosters", DataFormat = DataFormat.Default), DefaultValue(default(DoubleBoosters))]
        public DoubleBoosters double_boosters
        {
            get { return this._double_boosters; }
            set { this._double_boosters = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = "euro", DataFormat = DataFormat.Default), DefaultValue(default(Euro))]
        public Euro euro
        {
            get { return this._euro; }
            set { this._euro = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = "three_kickers", DataFormat = DataFormat.Default), DefaultValue(default(ThreeKickers))]
        public ThreeKickers three_kickers
        {
            get { return this._three_kickers; }
            set { this._three_kickers = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
