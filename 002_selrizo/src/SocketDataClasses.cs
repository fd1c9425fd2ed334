/*
 * Declares message contracts that protobuf-net serializes for championship results, stage
 * completion, kicker updates, injuries and healing, master classes, selling, pack purchases,
 * lineup arrangement, cards and profile info. Each class follows one pattern: private backing
 * fields, a public property per field tagged with ProtoMember, and an explicit IExtensible hook.
 * protobuf-net finds these attributes at run time and reads or writes the properties itself, so
 * the tag numbers and DataFormat values form the wire contract shared with the other side. The
 * nested UpdatedKicker and InjuryKicker classes appear only as list elements of their outer
 * messages. List members have no setter; callers fill them by adding to the existing instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace selrizo
{
    /// <summary>
    /// One match outcome inside a championship tour. All five members are required, so protobuf-net
    /// writes each one even when it holds its default; a self_team_score of 0 still goes on the
    /// wire as tag byte 0x20 (field 4, varint wire type) followed by 0x00.
    /// </summary>
    [ProtoContract(Name = "ChampionshipMatchResult")]
    [Serializable]
    public class ChampionshipMatchResult : IExtensible
    {
        /// <summary>
        /// Backing fields are touched only through the tagged properties below, and protobuf-net
        /// serializes those properties, so renaming a field has no wire effect; changing a
        /// ProtoMember number does.
        /// </summary>
        private int _tour_number;

        private string _self_team_name;

        private string _opponent_team_name;

        private int _self_team_score;

        private int _opponent_team_score;

        /// <summary>
        /// Holds any fields read from the stream whose tag numbers this contract does not declare,
        /// so they survive a deserialize and reserialize round trip; it stays null until
        /// protobuf-net asks for it with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// TwosComplement writes the int as a plain varint: a tour_number of 3 becomes the two
        /// bytes 0x08 0x03 (tag, then value), while any negative value is sign-extended to 64 bits
        /// and takes ten value bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "tour_number", DataFormat = DataFormat.TwosComplement)]
        public int tour_number
        {
            get
            {
                return this._tour_number;
            }
            set
            {
                this._tour_number = value;
            }
        }

        /// <summary>
        /// Default format for a string means UTF-8 bytes behind a length prefix under wire type 2,
        /// so this field starts with tag byte 0x12.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "self_team_name", DataFormat = DataFormat.Default)]
        public string self_team_name
        {
            get
            {
                return this._self_team_name;
            }
            set
            {
                this._self_team_name = value;
            }
        }

        [ProtoMember(3, IsRequired = true, Name = "opponent_team_name", DataFormat = DataFormat.Default)]
        public string opponent_team_name
        {
            get
            {
                return this._opponent_team_name;
            }
            set
            {
                this._opponent_team_name = value;
            }
        }

        [ProtoMember(4, IsRequired = true, Name = "self_team_score", DataFormat = DataFormat.TwosComplement)]
        public int self_team_score
        {
            get
            {
                return this._self_team_score;
            }
            set
            {
                this._self_team_score = value;
            }
        }

        [ProtoMember(5, IsRequired = true, Name = "opponent_team_score", DataFormat = DataFormat.TwosComplement)]
        public int opponent_team_score
        {
            get
            {
                return this._opponent_team_score;
            }
            set
            {
                this._opponent_team_score = value;
            }
        }

        /// <summary>
        /// Explicit IExtensible member that protobuf-net calls while reading and writing.
        /// Extensible.GetExtensionObject returns the extension stored in extensionObject; when that
        /// is null and createIfMissing is true it creates one and stores it through the ref,
        /// otherwise it returns the current value, which may be null. Every contract in this file
        /// repeats this body.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Pairs the championship state with a reward. Both members are nested messages, each written
    /// as a length-prefixed block under tags 1 and 2; their inner layout comes from the
    /// Championship and Reward contracts.
    /// </summary>
    [ProtoContract(Name = "CompleteChampionshipTourResponse")]
    [Serializable]
    public class CompleteChampionshipTourResponse : IExtensible
    {
        private Championship _championship;
        private Reward _reward;
        private IExtension extensionObject;

        /// <summary>
        /// A nested message under field 1 starts with tag byte 0x0A (field 1, length-delimited wire
        /// type), then the byte length of the encoded Championship, then its bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "championship", DataFormat = DataFormat.Default)]
        public Championship championship
        {
            get
            {
                return this._championship;
            }
            set
            {
                this._championship = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = "reward", DataFormat = DataFormat.Default)]
        public Reward reward
        {
            get
            {
                return this._reward;
            }
            set
            {
                this._reward = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Stage completion report: win flag, zone, country, stage number, the list of matches and two
    /// time values. Every member is required except the matches list.
    /// </summary>
    [ProtoContract(Name = "CompleteStageRequest")]
    [Serializable]
    public class CompleteStageRequest : IExtensible
    {
        private bool _isWon;
        private string _zone;
        private int _country;
        private int _stage;
        private long _lastMatchTime;
        private long _lastBuilderTime;
        private IExtension extensionObject;

        /// <summary>
        /// A bool with Default format is written as a varint 0 or 1. Because the member is
        /// required, false is still sent explicitly as 0x08 0x00 rather than left out.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "isWon", DataFormat = DataFormat.Default)]
        public bool isWon
        {
            get
            {
                return this._isWon;
            }
            set
            {
                this._isWon = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = "zone", DataFormat = DataFormat.Default)]
        public string zone
        {
            get
            {
                return this._zone;
            }
            set
            {
                this._zone = value;
            }
        }

        /// <summary>
        /// country is a required varint, so a country of 0 is still written.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "country", DataFormat = DataFormat.TwosComplement)]
        public int country
        {
            get
            {
                return this._country;
            }
            set
            {
                this._country = value;
            }
        }

        [ProtoMember(4, IsRequired = true, Name = "stage", DataFormat = DataFormat.TwosComplement)]
        public int stage
        {
            get
            {
                return this._stage;
            }
            set
            {
                this._stage = value;
            }
        }

        /// <summary>
        /// The list is created once and never replaced. When reading, protobuf-net adds decoded
        /// elements to this same instance; when sending, callers fill it with matches.Add, because
        /// the property has no setter.
        /// </summary>
        private readonly List<WTMatch> _matches = new List<WTMatch>();
        /// <summary>
        /// Repeated field: each WTMatch is written as its own tag-5 length-prefixed entry, so three
        /// matches produce three entries and an empty list writes nothing. It carries no IsRequired
        /// because a repeated field has no single value to force out.
        /// </summary>
        [ProtoMember(5, Name = "matches", DataFormat = DataFormat.Default)]
        public List<WTMatch> matches
        {
            get { return this._matches; }
        }

        /// <summary>
        /// Both times are 64-bit varints, so the field must stay long on both sides. A value of
        /// 1,000,000 takes three varint bytes; a negative one takes ten.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = "lastMatchTime", DataFormat = DataFormat.TwosComplement)]
        public long lastMatchTime
        {
            get
            {
                return this._lastMatchTime;
            }
            set
            {
                this._lastMatchTime = value;
            }
        }

        /// <summary>
        /// Field 7, also a required long, so a lastBuilderTime of 0 is written as 0x38 0x00.
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name = "lastBuilderTime", DataFormat = DataFormat.TwosComplement)]
        public long lastBuilderTime
        {
            get
            {
                return this._lastBuilderTime;
            }
            set
            {
                this._lastBuilderTime = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Pairs one kicker id with a Skill sub-message; both members are required.
    /// </summary>
    [ProtoContract(Name = "UpdateKicker")]
    [Serializable]
    public class UpdateKicker : IExtensible
    {
        private int _kicker_id;
        private Skill _skill;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "kicker_id", DataFormat = DataFormat.TwosComplement)]
        public int kicker_id
        {
            get
            {
                return this._kicker_id;
            }
            set
            {
                this._kicker_id = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = "skill", DataFormat = DataFormat.Default)]
        public Skill skill
        {
            get
            {
                return this._skill;
            }
            set
            {
                this._skill = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Batch message whose only member is a repeated list of the nested UpdatedKicker entries, each
    /// written under tag 1. An empty batch serializes to zero bytes, apart from any stored
    /// extension fields.
    /// </summary>
    [ProtoContract(Name = "UpdateKickers")]
    [Serializable]
    public class UpdateKickers : IExtensible
    {
        /// <summary>
        /// Per-kicker state: stamina, yellow and red counts, disqual, injury and two position
        /// values, all required. Its ProtoContract name is the bare "UpdatedKicker", not prefixed
        /// by the outer class.
        /// </summary>
        [ProtoContract(Name = "UpdatedKicker")]
        [Serializable]
        public class UpdatedKicker : IExtensible
        {
            private int _kicker_id;
            private float _stamina;
            private int _yellows;
            private int _reds;
            private int _disqual;
            private InjuryType _injury;
            private int _position;
            private int _current_position;
            private IExtension extensionObject;

            [ProtoMember(1, IsRequired = true, Name = "kicker_id", DataFormat = DataFormat.TwosComplement)]
            public int kicker_id
            {
                get
                {
                    return this._kicker_id;
                }
                set
                {
                    this._kicker_id = value;
                }
            }

            /// <summary>
            /// FixedSize on a float writes exactly four little-endian bytes under wire type 5, so
            /// this member always costs the tag byte 0x15 plus four bytes, whatever the stamina
            /// value.
            /// </summary>
            [ProtoMember(2, IsRequired = true, Name = "stamina", DataFormat = DataFormat.FixedSize)]
            public float stamina
            {
                get
                {
                    return this._stamina;
                }
                set
                {
                    this._stamina = value;
                }
            }

            [ProtoMember(3, IsRequired = true, Name = "yellows", DataFormat = DataFormat.TwosComplement)]
            public int yellows
            {
                get
                {
                    return this._yellows;
                }
                set
                {
                    this._yellows = value;
                }
            }

            [ProtoMember(4, IsRequired = true, Name = "reds", DataFormat = DataFormat.TwosComplement)]
            public int reds
            {
                get
                {
                    return this._reds;
                }
                set
                {
                    this._reds = value;
                }
            }

            [ProtoMember(5, IsRequired = true, Name = "disqual", DataFormat = DataFormat.TwosComplement)]
            public int disqual
            {
                get
                {
                    return this._disqual;
                }
                set
                {
                    this._disqual = value;
                }
            }

            /// <summary>
            /// injury is written as a varint under tag 6. Both ends must map InjuryType values to
            /// the same numbers, or the reader decodes a different injury.
            /// </summary>
            [ProtoMember(6, IsRequired = true, Name = "injury", DataFormat = DataFormat.TwosComplement)]
            public InjuryType injury
            {
                get
                {
                    return this._injury;
                }
                set
                {
                    this._injury = value;
                }
            }

            /// <summary>
            /// position (tag 7) and current_position (tag 8) are separate required ints, so both
            /// are sent even when they are equal.
            /// </summary>
            [ProtoMember(7, IsRequired = true, Name = "position", DataFormat = DataFormat.TwosComplement)]
            public int position
            {
                get
                {
                    return this._position;
                }
                set
                {
                    this._position = value;
                }
            }

            [ProtoMember(8, IsRequired = true, Name = "current_position", DataFormat = DataFormat.TwosComplement)]
            public int current_position
            {
                get
                {
                    return this._current_position;
                }
                set
                {
                    this._current_position = value;
                }
            }

            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
            }
        }

        /// <summary>
        /// Same getter-only pattern as CompleteStageRequest.matches: the instance is fixed, and
        /// deserialization appends to it.
        /// </summary>
        private readonly List<UpdateKickers.UpdatedKicker> _kickers = new List<UpdateKickers.UpdatedKicker>();
        private IExtension extensionObject;

        [ProtoMember(1, Name = "kickers", DataFormat = DataFormat.Default)]
        public List<UpdateKickers.UpdatedKicker> kickers
        {
            get { return this._kickers; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Response listing kickers with their stamina, injury and injury_update_time. The outer
    /// message holds only the repeated InjuryKicker list under tag 1.
    /// </summary>
    [ProtoContract(Name = "InjuryKickersResponse")]
    [Serializable]
    public class InjuryKickersResponse : IExtensible
    {
        /// <summary>
        /// Same shape as UpdatedKicker for its first fields, with kicker_id on tag 1 and stamina on
        /// tag 2 as a fixed four-byte float, but injury sits on tag 3 here and tag 4 carries a long
        /// time value.
        /// </summary>
        [ProtoContract(Name = "InjuryKicker")]
        [Serializable]
        public class InjuryKicker : IExtensible
        {
            private int _kicker_id;
            private float _stamina;
            private InjuryType _injury;
            private long _injury_update_time;
            private IExtension extensionObject;

            [ProtoMember(1, IsRequired = true, Name = "kicker_id", DataFormat = DataFormat.TwosComplement)]
            public int kicker_id
            {
                get
                {
                    return this._kicker_id;
                }
                set
                {
                    this._kicker_id = value;
                }
            }

            [ProtoMember(2, IsRequired = true, Name = "stamina", DataFormat = DataFormat.FixedSize)]
            public float stamina
            {
                get
                {
                    return this._stamina;
                }
                set
                {
                    this._stamina = value;
                }
            }

            [ProtoMember(3, IsRequired = true, Name = "injury", DataFormat = DataFormat.TwosComplement)]
            public InjuryType injury
            {
                get
                {
                    return this._injury;
                }
                set
                {
                    this._injury = value;
                }
            }

            /// <summary>
            /// Required 64-bit varint under tag 4 (tag byte 0x20); a long is needed on both ends,
            /// since an int reader would not hold values above 2,147,483,647.
            /// </summary>
            [ProtoMember(4, IsRequired = true, Name = "injury_update_time", DataFormat = DataFormat.TwosComplement)]
            public long injury_update_time
            {
                get
                {
                    return this._injury_update_time;
                }
                set
                {
                    this._injury_update_time = value;
                }
            }

            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
            }
        }

        private readonly List<InjuryKickersResponse.InjuryKicker> _kickers = new List<InjuryKickersResponse.InjuryKicker>();
        private IExtension extensionObject;

        [ProtoMember(1, Name = "kickers", DataFormat = DataFormat.Default)]
        public List<InjuryKickersResponse.InjuryKicker> kickers
        {
            get { return this._kickers; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries two kicker numbers, old then new, under tags 1 and 2. Both are required, so a number
    /// of 0 is still written explicitly.
    /// </summary>
    [ProtoContract(Name = "ChangeKickerNumber")]
    [Serializable]
    public class ChangeKickerNumber : IExtensible
    {
        private int _old_kicker_number;
        private int _new_kicker_number;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "old_kicker_number", DataFormat = DataFormat.TwosComplement)]
        public int old_kicker_number
        {
            get
            {
                return this._old_kicker_number;
            }
            set
            {
                this._old_kicker_number = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = "new_kicker_number", DataFormat = DataFormat.TwosComplement)]
        public int new_kicker_number
        {
            get
            {
                return this._new_kicker_number;
            }
            set
            {
                this._new_kicker_number = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Every member here is optional. protobuf-net leaves out any member whose value equals its
    /// DefaultValue, so a sender only adds bytes for the fields set to something other than the
    /// defaults.
    /// </summary>
    [ProtoContract(Name = "UpdateCommonInfo")]
    [Serializable]
    public class UpdateCommonInfo : IExtensible
    {
        private Tshirt _t_shirt;
        private int _country_id;
        private IExtension extensionObject;
        /// <summary>
        /// These initializers match the DefaultValue attributes below. protobuf-net does not touch
        /// a member whose tag is absent, so an omitted display_name or language reads back as this
        /// initializer. If an initializer and its DefaultValue ever differed, a value equal to the
        /// attribute would never be written, and the receiver would see the initializer instead.
        /// </summary>
        private string _display_name = "";
        private string _language = "";
        [ProtoMember(1, IsRequired = false, Name = "display_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string display_name
        {
            get
            {
                return this._display_name;
            }
            set
            {
                this._display_name = value;
            }
        }

        /// <summary>
        /// DefaultValue(null) matches the uninitialized _t_shirt, so a missing t_shirt stays null
        /// after reading and null is never written.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "t_shirt", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Tshirt t_shirt
        {
            get
            {
                return this._t_shirt;
            }
            set
            {
                this._t_shirt = value;
            }
        }

        /// <summary>
        /// Because 0 is the default, a country_id of 0 is never written, and on the receiving side
        /// it cannot be told apart from an absent field.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "country_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int country_id
        {
            get
            {
                return this._country_id;
            }
            set
            {
                this._country_id = value;
            }
        }

        /// <summary>
        /// Same rule as display_name: the field is written only when it differs from the default.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = "language", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string language
        {
            get
            {
                return this._language;
            }
            set
            {
                this._language = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Request naming one kicker, a specialist and a currency type. All three are required varints
    /// under tags 1 to 3, so each is sent even when its value is zero.
    /// </summary>
    [ProtoContract(Name = "HealInjuryRequest")]
    [Serializable]
    public class HealInjuryRequest : IExtensible
    {
        private int _kicker_id;
        private SpecialistType _specialist;
        private ResourceType _currency_type;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "kicker_id", DataFormat = DataFormat.TwosComplement)]
        public int kicker_id
        {
            get
            {
                return this._kicker_id;
            }
            set
            {
                this._kicker_id = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = "specialist", DataFormat = DataFormat.TwosComplement)]
        public SpecialistType specialist
        {
            get
            {
                return this._specialist;
            }
            set
            {
                this._specialist = value;
            }
        }

        [ProtoMember(3, IsRequired = true, Name = "currency_type", DataFormat = DataFormat.TwosComplement)]
        public ResourceType currency_type
        {
            get
            {
                return this._currency_type;
            }
            set
            {
                this._currency_type = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Response returning the kicker id, the currency type, an Int64ValueAndDelta sub-message for
    /// the currency, and two injury counters. Every member is required.
    /// </summary>
    [ProtoContract(Name = "HealInjuryResponse")]
    [Serializable]
    public class HealInjuryResponse : IExtensible
    {
        private int _kicker_id;
        private ResourceType _currency_type;
        private Int64ValueAndDelta _currency;
        private int _light_injury_count;
        private int _heavy_injury_count;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "kicker_id", DataFormat = DataFormat.TwosComplement)]
        public int kicker_id
        {
            get
            {
                return this._kicker_id;
            }
            set
            {
                this._kicker_id = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = "currency_type", DataFormat = DataFormat.TwosComplement)]
        public ResourceType currency_type
        {
            get
            {
                return this._currency_type;
            }
            set
            {
                this._currency_type = value;
            }
        }

        /// <summary>
        /// Written as a length-prefixed sub-message under tag 3 (tag byte 0x1A); its contents are
        /// defined by the Int64ValueAndDelta contract.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "currency", DataFormat = DataFormat.Default)]
        public Int64ValueAndDelta currency
        {
            get
            {
                return this._currency;
            }
            set
            {
                this._currency = value;
            }
        }

        /// <summary>
        /// light_injury_count and heavy_injury_count are separate required varints under tags 4 and
        /// 5.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = "light_injury_count", DataFormat = DataFormat.TwosComplement)]
        public int light_injury_count
        {
            get
            {
                return this._light_injury_count;
            }
            set
            {
                this._light_injury_count = value;
            }
        }

        [ProtoMember(5, IsRequired = true, Name = "heavy_injury_count", DataFormat = DataFormat.TwosComplement)]
        public int heavy_injury_count
        {
            get
            {
                return this._heavy_injury_count;
            }
            set
            {
                this._heavy_injury_count = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Start request with a MasterClassType and a kicker id, both required varints under tags 1 and
    /// 2.
    /// </summary>
    [ProtoContract(Name = "MasterClassStartRequest")]
    [Serializable]
    public class MasterClassStartRequest : IExtensible
    {
        private MasterClassType _type;
        private int _kicker_id;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public MasterClassType type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = "kicker_id", DataFormat = DataFormat.TwosComplement)]
        public int kicker_id
        {
            get
            {
                return this._kicker_id;
            }
            set
            {
                this._kicker_id = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Reuses tags 1 and 2 for type and kicker_id exactly as the request does, adding end_time as a
    /// required long under tag 3. The two contracts share the wire layout of their first two
    /// fields.
    /// </summary>
    [ProtoContract(Name = "MasterClassStartResponse")]
    [Serializable]
    public class MasterClassStartResponse : IExtensible
    {
        private MasterClassType _type;
        private int _kicker_id;
        private long _end_time;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public MasterClassType type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = "kicker_id", DataFormat = DataFormat.TwosComplement)]
        public int kicker_id
        {
            get
            {
                return this._kicker_id;
            }
            set
            {
                this._kicker_id = value;
            }
        }

        [ProtoMember(3, IsRequired = true, Name = "end_time", DataFormat = DataFormat.TwosComplement)]
        public long end_time
        {
            get
            {
                return this._end_time;
            }
            set
            {
                this._end_time = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Completion request with a required kicker_id and an optional position.
    /// </summary>
    [ProtoContract(Name = "MasterClassCompleteRequest")]
    [Serializable]
    public class MasterClassCompleteRequest : IExtensible
    {
        private int _kicker_id;
        private int _position;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "kicker_id", DataFormat = DataFormat.TwosComplement)]
        public int kicker_id
        {
            get
            {
                return this._kicker_id;
            }
            set
            {
                this._kicker_id = value;
            }
        }

        /// <summary>
        /// position defaults to 0 and is optional, so a request with position 0 carries only tag 1;
        /// a reader gets 0 either way because the backing field starts at 0.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "position", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int position
        {
            get
            {
                return this._position;
            }
            set
            {
                this._position = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Completion response with a full Kicker sub-message under tag 1 and an optional perk under
    /// tag 2.
    /// </summary>
    [ProtoContract(Name = "MasterClassCompleteResponse")]
    [Serializable]
    public class MasterClassCompleteResponse : IExtensible
    {
        private Kicker _kicker;
        private int _perk;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "kicker", DataFormat = DataFormat.Default)]
        public Kicker kicker
        {
            get
            {
                return this._kicker;
            }
            set
            {
                this._kicker = value;
            }
        }

        /// <summary>
        /// A perk of 0 equals the default and is left off the wire; a reader that finds no tag 2
        /// keeps the initial 0.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "perk", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int perk
        {
            get
            {
                return this._perk;
            }
            set
            {
                this._perk = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Sell result: the kicker id under tag 1 and an Int64ValueAndDelta for money under tag 2, both
    /// required.
    /// </summary>
    [ProtoContract(Name = "SellKickerResponse")]
    [Serializable]
    public class SellKickerResponse : IExtensible
    {
        private int _kicker_id;
        private Int64ValueAndDelta _money;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "kicker_id", DataFormat = DataFormat.TwosComplement)]
        public int kicker_id
        {
            get
            {
                return this._kicker_id;
            }
            set
            {
                this._kicker_id = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = "money", DataFormat = DataFormat.Default)]
        public Int64ValueAndDelta money
        {
            get
            {
                return this._money;
            }
            set
            {
                this._money = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Pack purchase result. The list field is declared before reward, yet reward is tag 1 and
    /// kickers tag 2; only ProtoMember numbers set field identity and the order protobuf-net writes
    /// them in. This contract sets no limit on list length.
    /// </summary>
    [ProtoContract(Name = "PurchaseThreeKickersPack")]
    [Serializable]
    public class PurchaseThreeKickersPack : IExtensible
    {
        private readonly List<Kicker> _kickers = new List<Kicker>();
        private Reward _reward;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "reward", DataFormat = DataFormat.Default)]
        public Reward reward
        {
            get
            {
                return this._reward;
            }
            set
            {
                this._reward = value;
            }
        }

        /// <summary>
        /// Repeated Kicker entries under tag 2. The list has no setter, so callers add to it and
        /// deserialization appends to it.
        /// </summary>
        [ProtoMember(2, Name = "kickers", DataFormat = DataFormat.Default)]
        public List<Kicker> kickers
        {
            get { return this._kickers; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Request whose only member is a repeated list of KickerArrangement entries under tag 1; an
    /// empty list sends no arrangement entries at all.
    /// </summary>
    [ProtoContract(Name = "SaveArrangementRequest")]
    [Serializable]
    public class SaveArrangementRequest : IExtensible
    {
        private readonly List<KickerArrangement> _arrangement = new List<KickerArrangement>();
        private IExtension extensionObject;

        [ProtoMember(1, Name = "arrangement", DataFormat = DataFormat.Default)]
        public List<KickerArrangement> arrangement
        {
            get { return this._arrangement; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One arrangement entry: kicker id, default position and saved position, all required varints
    /// under tags 1 to 3.
    /// </summary>
    [ProtoContract(Name = "KickerArrangement")]
    [Serializable]
    public class KickerArrangement : IExtensible
    {
        private int _kicker_id;
        private int _default_position;
        private int _saved_position;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "kicker_id", DataFormat = DataFormat.TwosComplement)]
        public int kicker_id
        {
            get
            {
                return this._kicker_id;
            }
            set
            {
                this._kicker_id = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = "default_position", DataFormat = DataFormat.TwosComplement)]
        public int default_position
        {
            get
            {
                return this._default_position;
            }
            set
            {
                this._default_position = value;
            }
        }

        [ProtoMember(3, IsRequired = true, Name = "saved_position", DataFormat = DataFormat.TwosComplement)]
        public int saved_position
        {
            get
            {
                return this._saved_position;
            }
            set
            {
                this._saved_position = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Pairs a CardType with a kicker_number. This message identifies the kicker by number, while
    /// Injuries below uses kicker_id.
    /// </summary>
    [ProtoContract(Name = "Cards")]
    [Serializable]
    public class Cards : IExtensible
    {
        private CardType _card;
        private int _kicker_number;
        private IExtension extensionObject;

        /// <summary>
        /// card is a required varint under tag 1, so both ends must give CardType values the same
        /// numbers.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "card", DataFormat = DataFormat.TwosComplement)]
        public CardType card
        {
            get
            {
                return this._card;
            }
            set
            {
                this._card = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = "kicker_number", DataFormat = DataFormat.TwosComplement)]
        public int kicker_number
        {
            get
            {
                return this._kicker_number;
            }
            set
            {
                this._kicker_number = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Pairs an InjuryType with a kicker id. The field order is the reverse of most contracts here:
    /// injury is tag 1 and kicker_id tag 2, and a reader must follow the tags, not the names.
    /// </summary>
    [ProtoContract(Name = "Injuries")]
    [Serializable]
    public class Injuries : IExtensible
    {
        private InjuryType _injury;
        private int _kicker_id;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "injury", DataFormat = DataFormat.TwosComplement)]
        public InjuryType injury
        {
            get
            {
                return this._injury;
            }
            set
            {
                this._injury = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = "kicker_id", DataFormat = DataFormat.TwosComplement)]
        public int kicker_id
        {
            get
            {
                return this._kicker_id;
            }
            set
            {
                this._kicker_id = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
