/*
 * Holds nine integer attributes as protobuf-net fields 1 to 9. The first eight are optional with a
 * default of 0, so only non-zero ones are written and a missing one reads back as 0. athleticism
 * alone is required and always written. All values are plain varints, so each negative one takes
 * ten bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace selrizo
{
    [global::System.Serializable, ProtoContract(Name = @"Skill")]
    public class Skill : global::ProtoBuf.IExtensible
    {
        public Skill() { }

        private int _one_on_one;
        /// <summary>
        /// With no IsRequired, the attribute's default of false applies. Paired with
        /// DefaultValue(0), this lets a skill of 0 drop out of the message, and the same pattern
        /// repeats on the next seven fields.
        /// </summary>
        [ProtoMember(1, Name = @"one_on_one", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int one_on_one
        {
            get { return _one_on_one; }
            set { _one_on_one = value; }
        }
        private int _reaction;
        [ProtoMember(2, Name = @"reaction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int reaction
        {
            get { return _reaction; }
            set { _reaction = value; }
        }
        private int _gk_technical;
        [ProtoMember(3, Name = @"gk_technical", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gk_technical
        {
            get { return _gk_technical; }
            set { _gk_technical = value; }
        }
        private int _positioning;
        [ProtoMember(4, Name = @"positioning", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int positioning
        {
            get { return _positioning; }
            set { _positioning = value; }
        }
        private int _shooting;
        [ProtoMember(5, Name = @"shooting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int shooting
        {
            get { return _shooting; }
            set { _shooting = value; }
        }
        private int _passing;
        [ProtoMember(6, Name = @"passing", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int passing
        {
            get { return _passing; }
            set { _passing = value; }
        }
        private int _dribbling;
        [ProtoMember(7, Name = @"dribbling", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dribbling
        {
            get { return _dribbling; }
            set { _dribbling = value; }
        }
        private int _tackling;
        [ProtoMember(8, Name = @"tackling", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int tackling
        {
            get { return _tackling; }
            set { _tackling = value; }
        }
        private int _athleticism;
        /// <summary>
        /// Field 9 is required and has no DefaultValue, so unlike fields 1 to 8 it is written even
        /// when it is 0. A reader gets 0 either way, so the difference shows only in message size.
        /// </summary>
        [ProtoMember(9, IsRequired = true, Name = @"athleticism", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int athleticism
        {
            get { return _athleticism; }
            set { _athleticism = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Unknown field numbers met while reading, such as any above 9, are stored in
        /// extensionObject and written back out. Data from a wider schema therefore round-trips
        /// through this class.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
