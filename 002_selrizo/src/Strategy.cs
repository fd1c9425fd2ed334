/*
 * Keeps three required integer settings as protobuf-net fields 1 to 3. They are plain ints rather
 * than enums, so the message puts no limit on their values and any int round-trips unchanged.
 */
using System;
using ProtoBuf;

namespace selrizo
{
    [global::System.Serializable, ProtoContract(Name = @"Strategy")]
    public class Strategy : global::ProtoBuf.IExtensible
    {
        public Strategy() { }

        private int _general_tactic;
        [ProtoMember(1, IsRequired = true, Name = @"general_tactic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int general_tactic
        {
            get { return _general_tactic; }
            set { _general_tactic = value; }
        }
        private int _attack_style;
        [ProtoMember(2, IsRequired = true, Name = @"attack_style", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attack_style
        {
            get { return _attack_style; }
            set { _attack_style = value; }
        }
        private int _tackling_style;
        /// <summary>
        /// The field numbers fix the wire layout, not the order of the properties, so a new member
        /// must use a number not yet taken.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"tackling_style", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int tackling_style
        {
            get { return _tackling_style; }
            set { _tackling_style = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
