/*
 * Wraps an optional details message for the three-kickers promotion. A null details is not written
 * and reads back as null.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace selrizo
{
    [Serializable, ProtoContract(Name = "ThreeKickers")]
    public class ThreeKickers : IExtensible
    {
        private ThreeKickersDetails _details;
        private IExtension extensionObject;

        /// <summary>
        /// Callers must null-check details before use, since an absent field 1 leaves it unset.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "details", DataFormat = DataFormat.Default), DefaultValue(default(ThreeKickersDetails))]
        public ThreeKickersDetails details
        {
            get { return this._details; }
            set { this._details = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
