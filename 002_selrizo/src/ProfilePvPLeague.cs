/*
 * Records season_id, league and points as three required varint fields of a protobuf-net message.
 * All three are written on every serialization, zero included.
 */
using System;
using ProtoBuf;

namespace selrizo
{
    [global::System.Serializable, ProtoContract(Name = @"ProfilePvPLeague")]
    public class ProfilePvPLeague : global::ProtoBuf.IExtensible
    {
        public ProfilePvPLeague() { }

        private long _season_id;
        [ProtoMember(1, IsRequired = true, Name = @"season_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long season_id
        {
            get { return _season_id; }
            set { _season_id = value; }
        }
        private long _league;
        [ProtoMember(2, IsRequired = true, Name = @"league", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long league
        {
            get { return _league; }
            set { _league = value; }
        }
        private int _points;
        /// <summary>
        /// league is a long while points is an int, but both use the same varint wire type, so
        /// points could be widened to long and still read data written as int.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"points", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int points
        {
            get { return _points; }
            set { _points = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
