/*
 * Describes a season change: required start and finish dates, plus an optional reward, points and
 * level. protobuf-net writes the dates always. It writes reward only when it is not null, and
 * points and level only when they are not 0. The class does not check that finish_date comes after
 * start_date.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace selrizo
{
    [Serializable, ProtoContract(Name = "SeasonChange")]
    public class SeasonChange : IExtensible
    {
        private long _start_date;
        private long _finish_date;
        private Reward _reward;
        private int _points;
        private int _level;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "start_date", DataFormat = DataFormat.TwosComplement)]
        public long start_date
        {
            get { return this._start_date; }
            set { this._start_date = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "finish_date", DataFormat = DataFormat.TwosComplement)]
        public long finish_date
        {
            get { return this._finish_date; }
            set { this._finish_date = value; }
        }

        /// <summary>
        /// A missing field 3 leaves reward null after reading.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "reward", DataFormat = DataFormat.Default), DefaultValue(default(Reward))]
        public Reward reward
        {
            get { return this._reward; }
            set { this._reward = value; }
        }

        /// <summary>
        /// Zero points, or a zero level below, is skipped on writing. It reads back as 0, identical
        /// to an absent field.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = "points", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int points
        {
            get { return this._points; }
            set { this._points = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = "level", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int level
        {
            get { return this._level; }
            set { this._level = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
