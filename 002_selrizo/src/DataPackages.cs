/*
 * Defines protobuf-net message contracts that turn a game's requests, responses and profile state
 * into Protocol Buffers bytes and back. Each class is a plain holder: private backing fields
 * behind properties, and each property carries a field number, a required flag and a wire encoding
 * that protobuf-net reads by reflection when it serializes or deserializes an instance. Larger
 * messages nest smaller ones: DetailedProfile holds lists of Kicker plus a WorldTour, and Reward
 * and Income wrap value-and-delta messages. Every class implements IExtensible, so fields that
 * arrive with numbers a class does not map are kept and written back out rather than dropped. None
 * of the classes validates or computes anything; they only carry values.
 */
#pragma warning disable CS1591, CS0612, NU1701
namespace selrizo {
    using global::System;
    using ProtoBuf;
    using global::System.Collections.Generic;

    /// <summary>
    /// UpdateTutorialProgress carries one required string. It is written as a length-prefixed field
    /// 1. For example, a stage of "intro" encodes as key byte 0x0A ((1 &lt;&lt; 3) | wire type 2),
    /// then length 0x05, then the five characters, seven bytes in all.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UpdateTutorialProgress")]
    public class UpdateTutorialProgress : global::ProtoBuf.IExtensible {
        private string _stage;
        /// <summary>
        /// The number in ProtoMember is what identifies this value on the wire. The Name only
        /// labels it in schema output. Renaming the property is harmless to existing data, but
        /// changing the number makes old and new payloads misread each other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"stage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string stage {
            get { return _stage; }
            set { _stage = value; }
        }

        /// <summary>
        /// Holds fields read from the wire that have no matching member here, so a round trip keeps
        /// them. It stays null until protobuf-net asks for it with createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// protobuf-net calls this during reading and writing. With createIfMissing false it
        /// returns the current store, which may be null. With true it creates one and stores it
        /// through the ref, so later calls see the same object. Every class below repeats this
        /// pattern with its own field.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// All five Reward members are optional nested messages with a null default. A member left null
    /// is not written at all, so a reward that sets only xp encodes just field 2. A reader of that
    /// payload sees money, boosters, manager_xp and vip_boosters as null, and each must be
    /// null-checked before use.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Reward")]
    public class Reward : global::ProtoBuf.IExtensible {
        private Int64ValueAndDelta _money;
        /// <summary>
        /// DataFormat.Default on a message-typed member means the nested object is written as a
        /// length-prefixed sub-message under this field number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"money", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Int64ValueAndDelta money {
            get { return _money; }
            set { _money = value; }
        }
        private Int64ValueAndDelta _xp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"xp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Int64ValueAndDelta xp {
            get { return _xp; }
            set { _xp = value; }
        }
        /// <summary>
        /// boosters is the only member of Reward typed Int32ValueAndDelta. The other four,
        /// including vip_boosters, use Int64ValueAndDelta.
        /// </summary>
        private Int32ValueAndDelta _boosters;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"boosters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Int32ValueAndDelta boosters {
            get { return _boosters; }
            set { _boosters = value; }
        }
        private Int64ValueAndDelta _manager_xp;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"manager_xp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Int64ValueAndDelta manager_xp {
            get { return _manager_xp; }
            set { _manager_xp = value; }
        }
        private Int64ValueAndDelta _vip_boosters;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"vip_boosters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Int64ValueAndDelta vip_boosters {
            get { return _vip_boosters; }
            set { _vip_boosters = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Both ExchangeBoosters members are required and written as varints. Field numbers need not be
    /// contiguous: this class maps 1 and 3. A field 2 arriving from the wire has no member and ends
    /// up in the extension object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ExchangeBoosters")]
    public class ExchangeBoosters : global::ProtoBuf.IExtensible {
        private long _currency;
        /// <summary>
        /// TwosComplement writes the long as a plain varint. Small positive amounts take one or two
        /// bytes, but any negative amount takes ten bytes, because its sign bits fill the full
        /// 64-bit width.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"currency", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long currency {
            get { return _currency; }
            set { _currency = value; }
        }
        private ResourceType _type;
        /// <summary>
        /// ResourceType is an enum. protobuf-net sends it as its integer value in a varint, as the
        /// TwosComplement format here indicates.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ResourceType type {
            get { return _type; }
            set { _type = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// LevelUpRequest is a one-field message. For example, target_id 5 encodes as key 0x08 ((1
    /// &lt;&lt; 3) | varint wire type 0) followed by 0x05, two bytes in total.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LevelUpRequest")]
    public class LevelUpRequest : global::ProtoBuf.IExtensible {
        private int _target_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"target_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int target_id {
            get { return _target_id; }
            set { _target_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The reply to a level-up carries three required values that are always present, plus one
    /// optional remainder. The unit of end_time is not fixed by this class; it is only a long.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LevelUpResponse")]
    public class LevelUpResponse : global::ProtoBuf.IExtensible {
        private long _end_time;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long end_time {
            get { return _end_time; }
            set { _end_time = value; }
        }
        private int _id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id {
            get { return _id; }
            set { _id = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level {
            get { return _level; }
            set { _level = value; }
        }
        private long _xp_left;
        /// <summary>
        /// With DefaultValue 0, an xp_left of zero is not written, and a reader that finds no field
        /// 4 leaves the property at 0. Absent and zero therefore read back the same. For example,
        /// 250 encodes as key 0x20 ((4 &lt;&lt; 3) | 0), then 0xFA 0x01: the low seven bits 0x7A
        /// with the continuation bit set, then 250 &gt;&gt; 7 = 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"xp_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long xp_left {
            get { return _xp_left; }
            set { _xp_left = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Every DebugResources member is optional with a zero, false or null default, so only the
    /// members that are set travel. For example, a message with just reset = true encodes as the
    /// two bytes 0x20 0x01. Because false and zero are omitted, a receiver cannot tell "not sent"
    /// from false or 0. Several flags can be set in one message; this class imposes no order among
    /// them.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DebugResources")]
    public class DebugResources : global::ProtoBuf.IExtensible {
        private long _boosters;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"boosters", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long boosters {
            get { return _boosters; }
            set { _boosters = value; }
        }
        private long _xp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long xp {
            get { return _xp; }
            set { _xp = value; }
        }
        private long _money;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long money {
            get { return _money; }
            set { _money = value; }
        }
        private bool _reset;
        /// <summary>
        /// bool with DataFormat.Default is a varint holding 0 or 1. Since the default is false,
        /// only true is ever written for this field and the other flags below.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"reset", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool reset {
            get { return _reset; }
            set { _reset = value; }
        }
        private bool _delete;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"delete", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool delete {
            get { return _delete; }
            set { _delete = value; }
        }
        private bool _finish_world_tour;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"finish_world_tour", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool finish_world_tour {
            get { return _finish_world_tour; }
            set { _finish_world_tour = value; }
        }
        private bool _reset_daily_quests;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"reset_daily_quests", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool reset_daily_quests {
            get { return _reset_daily_quests; }
            set { _reset_daily_quests = value; }
        }
        private int _vip_level;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int vip_level {
            get { return _vip_level; }
            set { _vip_level = value; }
        }
        /// <summary>
        /// speed is the only message-typed member of DebugResources. It is written as a nested
        /// message under field 9 when non-null and omitted when null.
        /// </summary>
        private common.Int32 _speed;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"speed", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public common.Int32 speed {
            get { return _speed; }
            set { _speed = value; }
        }
        private int _manager_lvl;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"manager_lvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int manager_lvl {
            get { return _manager_lvl; }
            set { _manager_lvl = value; }
        }
        private bool _cooldown_championship;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"cooldown_championship", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool cooldown_championship {
            get { return _cooldown_championship; }
            set { _cooldown_championship = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Both RestorePayment members are required: the receipt string as field 1, length-prefixed,
    /// and pack_id as a varint under key 0x10 ((2 &lt;&lt; 3) | 0).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RestorePayment")]
    public class RestorePayment : global::ProtoBuf.IExtensible {
        private string _receipt_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"receipt_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string receipt_id {
            get { return _receipt_id; }
            set { _receipt_id = value; }
        }
        private long _pack_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"pack_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long pack_id {
            get { return _pack_id; }
            set { _pack_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Unlike the same value-and-delta type in Reward, where every member is optional with a null
    /// default, all three Income members are marked required, including the nested currency message
    /// and the initiator string.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Income")]
    public class Income : global::ProtoBuf.IExtensible {
        private ResourceType _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ResourceType type {
            get { return _type; }
            set { _type = value; }
        }
        private Int64ValueAndDelta _currency;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Int64ValueAndDelta currency {
            get { return _currency; }
            set { _currency = value; }
        }
        private string _initiator;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"initiator", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string initiator {
            get { return _initiator; }
            set { _initiator = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Kicker maps 27 members to field numbers 1 through 27, and all are marked required except the
    /// two lists and master_class. Fields 1 to 15 get one-byte keys. Fields 16 to 27 need two-byte
    /// keys: id at field 27 has key 27 &lt;&lt; 3 = 216, which is above 127, so it is written as
    /// 0xD8 0x01.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Kicker")]
    public class Kicker : global::ProtoBuf.IExtensible {
        private int _number;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int number {
            get { return _number; }
            set { _number = value; }
        }
        private int _country_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"country_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int country_id {
            get { return _country_id; }
            set { _country_id = value; }
        }
        private string _first_name_ru;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"first_name_ru", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string first_name_ru {
            get { return _first_name_ru; }
            set { _first_name_ru = value; }
        }
        private string _last_name_ru;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"last_name_ru", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string last_name_ru {
            get { return _last_name_ru; }
            set { _last_name_ru = value; }
        }
        private string _first_name_en;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"first_name_en", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string first_name_en {
            get { return _first_name_en; }
            set { _first_name_en = value; }
        }
        private string _last_name_en;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"last_name_en", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string last_name_en {
            get { return _last_name_en; }
            set { _last_name_en = value; }
        }
        private int _position;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int position {
            get { return _position; }
            set { _position = value; }
        }
        private int _current_position;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"current_position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int current_position {
            get { return _current_position; }
            set { _current_position = value; }
        }
        private int _default_position;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"default_position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int default_position {
            get { return _default_position; }
            set { _default_position = value; }
        }
        private int _saved_position;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"saved_position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int saved_position {
            get { return _saved_position; }
            set { _saved_position = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level {
            get { return _level; }
            set { _level = value; }
        }
        private float _stamina;
        /// <summary>
        /// FixedSize makes the float a four-byte little-endian value with wire type 5, whatever its
        /// magnitude. The key is (12 &lt;&lt; 3) | 5 = 101 = 0x65, so stamina always costs five
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"stamina", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float stamina {
            get { return _stamina; }
            set { _stamina = value; }
        }
        private int _talent;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"talent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int talent {
            get { return _talent; }
            set { _talent = value; }
        }
        private Skill _skill;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Skill skill {
            get { return _skill; }
            set { _skill = value; }
        }
        private InjuryType _injury;
        /// <summary>
        /// injury is an enum sent as its integer value under field 15.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"injury", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public InjuryType injury {
            get { return _injury; }
            set { _injury = value; }
        }
        private long _injury_update_time;
        /// <summary>
        /// injury_update_time and training_end_date below are longs written as varints. This class
        /// assigns them no unit.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"injury_update_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long injury_update_time {
            get { return _injury_update_time; }
            set { _injury_update_time = value; }
        }
        private int _disqual;
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name = @"disqual", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int disqual {
            get { return _disqual; }
            set { _disqual = value; }
        }
        private int _yellows;
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name = @"yellows", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int yellows {
            get { return _yellows; }
            set { _yellows = value; }
        }
        private int _reds;
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name = @"reds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reds {
            get { return _reds; }
            set { _reds = value; }
        }
        private int _combination;
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name = @"combination", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int combination {
            get { return _combination; }
            set { _combination = value; }
        }
        private int _skill_points;
        [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name = @"skill_points", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skill_points {
            get { return _skill_points; }
            set { _skill_points = value; }
        }
        private long _training_end_date;
        [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name = @"training_end_date", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long training_end_date {
            get { return _training_end_date; }
            set { _training_end_date = value; }
        }
        private int _price;
        [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name = @"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int price {
            get { return _price; }
            set { _price = value; }
        }
        /// <summary>
        /// The list is created with the object and has no setter, so protobuf-net fills it by
        /// adding elements, and callers never see null. Without IsPacked, each element is written
        /// with its own field-24 key. Deserializing into an instance that already holds elements
        /// appends to them rather than replacing them. head_parts at field 25 follows the same
        /// rules.
        /// </summary>
        private readonly List<int> _perks = new List<int>();
        [global::ProtoBuf.ProtoMember(24, Name = @"perks", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> perks {
            get { return _perks; }
        }

        private readonly List<int> _head_parts = new List<int>();
        [global::ProtoBuf.ProtoMember(25, Name = @"head_parts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> head_parts {
            get { return _head_parts; }
        }

        private MasterClass _master_class;
        /// <summary>
        /// master_class is the only non-list member of Kicker that may be absent. A null value
        /// omits field 26, and a reader that finds no field 26 leaves it null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = @"master_class", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MasterClass master_class {
            get { return _master_class; }
            set { _master_class = value; }
        }
        private int _id;
        /// <summary>
        /// id comes last in field order at 27 and is still required. Because protobuf-net binds by
        /// number, where it sits in the class does not affect decoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id {
            get { return _id; }
            set { _id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// DetailedProfile gathers a whole profile into one message. It has six repeated members
    /// (kickers, buildings, specialists, tutorials, subscription, receipt_id) and nine nested
    /// messages. Of those, all but championship and login_notifications are marked required, and
    /// those two may be null after reading. display_name and permissions are the remaining scalar
    /// members, both required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DetailedProfile")]
    public class DetailedProfile : global::ProtoBuf.IExtensible {
        private readonly List<Kicker> _kickers = new List<Kicker>();
        /// <summary>
        /// Each Kicker is written as its own length-prefixed record under field 1, in list order,
        /// and read back in that order. As with the other get-only lists, reading into a non-empty
        /// instance appends to what it already holds.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"kickers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Kicker> kickers {
            get { return _kickers; }
        }

        private readonly List<Building> _buildings = new List<Building>();
        [global::ProtoBuf.ProtoMember(2, Name = @"buildings", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Building> buildings {
            get { return _buildings; }
        }

        private readonly List<Specialist> _specialists = new List<Specialist>();
        [global::ProtoBuf.ProtoMember(3, Name = @"specialists", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Specialist> specialists {
            get { return _specialists; }
        }

        private ActivityInfo _activity_info;
        /// <summary>
        /// activity_info and the nested members that follow through world_tour are marked required,
        /// so a DetailedProfile built without them is not the shape this contract describes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"activity_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ActivityInfo activity_info {
            get { return _activity_info; }
            set { _activity_info = value; }
        }
        private ClubInfo _club_info;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"club_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ClubInfo club_info {
            get { return _club_info; }
            set { _club_info = value; }
        }
        private Transfer _transfer;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"transfer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Transfer transfer {
            get { return _transfer; }
            set { _transfer = value; }
        }
        private Strategy _strategy;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"strategy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Strategy strategy {
            get { return _strategy; }
            set { _strategy = value; }
        }
        private Quests _quests;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"quests", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Quests quests {
            get { return _quests; }
            set { _quests = value; }
        }
        private readonly List<string> _tutorials = new List<string>();
        /// <summary>
        /// tutorials holds one length-prefixed string per element under field 9. Duplicates are
        /// kept as separate entries, since a List does not remove them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, Name = @"tutorials", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> tutorials {
            get { return _tutorials; }
        }

        private Tshirt _tshirt;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"tshirt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Tshirt tshirt {
            get { return _tshirt; }
            set { _tshirt = value; }
        }
        private ProfilePvPLeague _pvp_league;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"pvp_league", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProfilePvPLeague pvp_league {
            get { return _pvp_league; }
            set { _pvp_league = value; }
        }
        private readonly List<Subscription> _subscription = new List<Subscription>();
        [global::ProtoBuf.ProtoMember(12, Name = @"subscription", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Subscription> subscription {
            get { return _subscription; }
        }

        private string _display_name;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"display_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string display_name {
            get { return _display_name; }
            set { _display_name = value; }
        }
        private WorldTour _world_tour;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"world_tour", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public WorldTour world_tour {
            get { return _world_tour; }
            set { _world_tour = value; }
        }
        private Championship _championship;
        /// <summary>
        /// championship and login_notifications are optional with a null default. They are the two
        /// nested members here that a reader must expect to be null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"championship", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Championship championship {
            get { return _championship; }
            set { _championship = value; }
        }
        private LoginNotifications _login_notifications;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"login_notifications", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public LoginNotifications login_notifications {
            get { return _login_notifications; }
            set { _login_notifications = value; }
        }
        private int _permissions;
        /// <summary>
        /// permissions is a required int written as a varint. Its bits or values are not
        /// interpreted anywhere in this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name = @"permissions", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int permissions {
            get { return _permissions; }
            set { _permissions = value; }
        }
        private readonly List<string> _receipt_id = new List<string>();
        /// <summary>
        /// receipt_id is a repeated string at field 18, filled and appended to the same way as
        /// tutorials.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, Name = @"receipt_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> receipt_id {
            get { return _receipt_id; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// ProfileAlliance has three required members: the alliance id as a long varint, the role enum
    /// as its integer, and waitForApproval as a varint 0 or 1. Unlike DebugResources, false is
    /// still written here because the member is required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ProfileAlliance")]
    public class ProfileAlliance : global::ProtoBuf.IExtensible {
        private long _alliance_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"alliance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long alliance_id {
            get { return _alliance_id; }
            set { _alliance_id = value; }
        }
        private AllianceRole _role;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"role", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public AllianceRole role {
            get { return _role; }
            set { _role = value; }
        }
        private bool _waitForApproval;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"waitForApproval", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool waitForApproval {
            get { return _waitForApproval; }
            set { _waitForApproval = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// WorldTour mixes a required win count, a repeated list of Zone records, an optional nested
    /// tournament that may be null, and two optional timestamps.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"WorldTour")]
    public class WorldTour : global::ProtoBuf.IExtensible {
        private int _win_tournaments;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"win_tournaments", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int win_tournaments {
            get { return _win_tournaments; }
            set { _win_tournaments = value; }
        }
        private readonly List<Zone> _zones = new List<Zone>();
        /// <summary>
        /// zones is a get-only list like Kicker.perks. Elements are appended in wire order under
        /// field 2, and the property never returns null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"zones", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Zone> zones {
            get { return _zones; }
        }

        private Tournament _tournament;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"tournament", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Tournament tournament {
            get { return _tournament; }
            set { _tournament = value; }
        }
        private long _last_match_time;
        /// <summary>
        /// With a zero default, last_match_time and last_builder_time are omitted when 0 and read
        /// back as 0 when absent. A value of zero therefore means either "zero" or "never sent".
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"last_match_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long last_match_time {
            get { return _last_match_time; }
            set { _last_match_time = value; }
        }
        private long _last_builder_time;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"last_builder_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long last_builder_time {
            get { return _last_builder_time; }
            set { _last_builder_time = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}

#pragma warning restore CS1591, CS0612, NU1701
