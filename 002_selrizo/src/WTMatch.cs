/*
 * Records one match as six required fields: two team strings, two scores and two penalty counts,
 * each pair indexed 0 and 1. TournamentHistory.match holds these records in order.
 */
using System;
using ProtoBuf;

namespace selrizo
{
    [global::System.Serializable, ProtoContract(Name = @"WTMatch")]
    public class WTMatch : global::ProtoBuf.IExtensible
    {
        public WTMatch() { }

        private string _team0;
        /// <summary>
        /// team0 and team1 start null on a new instance and are written as length-prefixed UTF-8
        /// strings.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"team0", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string team0
        {
            get { return _team0; }
            set { _team0 = value; }
        }
        private string _team1;
        [ProtoMember(2, IsRequired = true, Name = @"team1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string team1
        {
            get { return _team1; }
            set { _team1 = value; }
        }
        private int _score0;
        /// <summary>
        /// All four counts are required varints, so a 0 is written explicitly. penalty0 and
        /// penalty1 therefore always appear on the wire, even when both are 0.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"score0", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score0
        {
            get { return _score0; }
            set { _score0 = value; }
        }
        private int _score1;
        [ProtoMember(4, IsRequired = true, Name = @"score1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score1
        {
            get { return _score1; }
            set { _score1 = value; }
        }
        private int _penalty0;
        [ProtoMember(5, IsRequired = true, Name = @"penalty0", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int penalty0
        {
            get { return _penalty0; }
            set { _penalty0 = value; }
        }
        private int _penalty1;
        [ProtoMember(6, IsRequired = true, Name = @"penalty1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int penalty1
        {
            get { return _penalty1; }
            set { _penalty1 = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Unknown fields from the wire are held here and written again on output, keeping any
        /// field numbered above 6 intact across a read and write.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
