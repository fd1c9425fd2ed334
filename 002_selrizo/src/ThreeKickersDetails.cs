/*
 * Gives the three-kickers promotion's pack id and end time, both required, plus a repeated list of
 * Kicker entries. protobuf-net fills the list in place while reading.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace selrizo
{
    [Serializable, ProtoContract(Name = "ThreeKickersDetails")]
    public class ThreeKickersDetails : IExtensible
    {
        private int _pack_id;
        private long _end_time;
        private IExtension extensionObject;
        /// <summary>
        /// The list is created once and never replaced. protobuf-net adds decoded items to this
        /// instance, so deserializing into an object that already has kickers appends to them.
        /// </summary>
        private readonly List<Kicker> _kickers = new List<Kicker>();

        [ProtoMember(1, IsRequired = true, Name = "pack_id", DataFormat = DataFormat.TwosComplement)]
        public int pack_id
        {
            get { return this._pack_id; }
            set { this._pack_id = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "end_time", DataFormat = DataFormat.TwosComplement)]
        public long end_time
        {
            get { return this._end_time; }
            set { this._end_time = value; }
        }

        /// <summary>
        /// This has no IsRequired and only a getter. An empty list writes nothing, and each Kicker
        /// becomes its own field 3 entry.
        /// </summary>
        [ProtoMember(3, Name = "kickers", DataFormat = DataFormat.Default)]
        public List<Kicker> kickers
        {
            get { return this._kickers; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
