/*
 * Declares protobuf-net message contracts for club state, buildings, profiles and a championship
 * table. Each class is a plain property bag that ProtoBuf serializes by the numeric tag in each
 * ProtoMember attribute; the Name values only label the schema and never reach the binary wire.
 * Messages nest by reference: ClubInfo holds Arrangement, TeamRoles and InjuryHeal; Profile holds
 * Account and PublicProfile, which holds ShortProfile; Championship holds Participant and Tour
 * lists, and each Tour holds Match entries. Every class implements IExtensible so that fields with
 * unknown tags survive a read and rewrite.
 */
namespace selrizo {
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using ProtoBuf;

  /// <summary>
  /// Top-level club state. Members 1 through 17 are IsRequired, so protobuf-net writes them even
  /// when a number is 0 or a bool is false, and only profile_alliance can be left off the wire.
  /// Changing a tag number breaks compatibility with data already written, but renaming a property
  /// does not.
  /// </summary>
  [Serializable]
  [ProtoContract(Name = "ClubInfo")]
  public class ClubInfo : IExtensible {
    /// <summary>
    /// Holds fields read under tags this class does not declare. protobuf-net stores them here and
    /// writes them back when serializing, so a round trip through this type keeps them. The field
    /// stays null until GetExtensionObject is asked to create it.
    /// </summary>
    private IExtension extensionObject;

    public ClubInfo() { }

    /// <summary>
    /// TwosComplement writes a plain varint. Small non-negative values take one byte, but a
    /// negative int or long is sign-extended to 64 bits and always takes ten bytes: 1 is one byte
    /// while -1 is ten. The same holds for every TwosComplement member below.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = "country_id", DataFormat = DataFormat.TwosComplement)]
    public int country_id { get; set; }

    [ProtoMember(2, IsRequired = true, Name = "money", DataFormat = DataFormat.TwosComplement)]
    public long money { get; set; }

    [ProtoMember(3, IsRequired = true, Name = "xp", DataFormat = DataFormat.TwosComplement)]
    public long xp { get; set; }

    [ProtoMember(4, IsRequired = true, Name = "boosters", DataFormat = DataFormat.TwosComplement)]
    public long boosters { get; set; }

    [ProtoMember(5, IsRequired = true, Name = "manager_xp", DataFormat = DataFormat.TwosComplement)]
    public long manager_xp { get; set; }

    [ProtoMember(6, IsRequired = true, Name = "manager_level", DataFormat = DataFormat.TwosComplement)]
    public int manager_level { get; set; }

    [ProtoMember(7, IsRequired = true, Name = "spent_money", DataFormat = DataFormat.TwosComplement)]
    public long spent_money { get; set; }

    [ProtoMember(8, IsRequired = true, Name = "spent_xp", DataFormat = DataFormat.TwosComplement)]
    public long spent_xp { get; set; }

    [ProtoMember(9, IsRequired = true, Name = "spent_bonus", DataFormat = DataFormat.TwosComplement)]
    public long spent_bonus { get; set; }

    /// <summary>
    /// DataFormat.Default on a string gives a length-prefixed UTF-8 field under tag 10.
    /// </summary>
    [ProtoMember(10, IsRequired = true, Name = "language", DataFormat = DataFormat.Default)]
    public string language { get; set; }

    [ProtoMember(11, IsRequired = true, Name = "vip_level", DataFormat = DataFormat.TwosComplement)]
    public int vip_level { get; set; }

    [ProtoMember(12, IsRequired = true, Name = "vip_boosters", DataFormat = DataFormat.TwosComplement)]
    public long vip_boosters { get; set; }

    [ProtoMember(13, IsRequired = true, Name = "fans", DataFormat = DataFormat.TwosComplement)]
    public int fans { get; set; }

    [ProtoMember(14, IsRequired = true, Name = "stamina_refresh_count", DataFormat = DataFormat.TwosComplement)]
    public int stamina_refresh_count { get; set; }

    /// <summary>
    /// A nested message is written length-prefixed under its tag, and on reading protobuf-net
    /// creates an Arrangement and fills it from those bytes.
    /// </summary>
    [ProtoMember(15, IsRequired = true, Name = "arrangement", DataFormat = DataFormat.Default)]
    public Arrangement arrangement { get; set; }

    [ProtoMember(16, IsRequired = true, Name = "roles", DataFormat = DataFormat.Default)]
    public TeamRoles roles { get; set; }

    [ProtoMember(17, IsRequired = true, Name = "injury", DataFormat = DataFormat.Default)]
    public InjuryHeal injury { get; set; }

    /// <summary>
    /// The one optional member here. With DefaultValue(null), a null value is simply not written,
    /// and reading a message without tag 18 leaves the property null.
    /// </summary>
    [ProtoMember(18, IsRequired = false, Name = "profile_alliance", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public ProfileAlliance profile_alliance { get; set; }

    /// <summary>
    /// Explicit IExtensible member called by protobuf-net, not by ordinary callers.
    /// Extensible.GetExtensionObject creates the store in extensionObject only when createIfMissing
    /// is true and otherwise returns what is already there. Every class below repeats this same
    /// pattern over its own extensionObject.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Injury counters carried inside ClubInfo under tag 17. All three members are required, so zero
  /// counts are still sent.
  /// </summary>
  [Serializable]
  [ProtoContract(Name = "InjuryHeal")]
  public class InjuryHeal : IExtensible {
    private IExtension extensionObject;

    public InjuryHeal() { }

    [ProtoMember(1, IsRequired = true, Name = "light_injury_count", DataFormat = DataFormat.TwosComplement)]
    public int light_injury_count { get; set; }

    [ProtoMember(2, IsRequired = true, Name = "heavy_injury_count", DataFormat = DataFormat.TwosComplement)]
    public int heavy_injury_count { get; set; }

    [ProtoMember(3, IsRequired = true, Name = "injury_daily_time", DataFormat = DataFormat.TwosComplement)]
    public long injury_daily_time { get; set; }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [Serializable]
  [ProtoContract(Name = "Arrangement")]
  public class Arrangement : IExtensible {
    private IExtension extensionObject;
    /// <summary>
    /// Readonly and created here, so positions is never null. Because the property has no setter,
    /// protobuf-net adds decoded elements to this existing list through the getter instead of
    /// replacing it.
    /// </summary>
    private readonly List<int> _positions = new List<int>();

    public Arrangement() { }

    [ProtoMember(1, IsRequired = true, Name = "schema_type", DataFormat = DataFormat.TwosComplement)]
    public int schema_type { get; set; }

    /// <summary>
    /// With no IsPacked, each element is its own tag-2 varint. Positions [3, 5] are written as two
    /// separate fields and read back in the same order, and an empty list writes nothing at all.
    /// </summary>
    [ProtoMember(2, Name = "positions", DataFormat = DataFormat.TwosComplement)]
    public List<int> positions {
      get { return _positions; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Three independent lists of ints. A list that is empty when written leaves its tag off the
  /// wire, and on reading that list simply stays empty rather than null.
  /// </summary>
  [Serializable]
  [ProtoContract(Name = "TeamRoles")]
  public class TeamRoles : IExtensible {
    private IExtension extensionObject;
    /// <summary>
    /// All three backing lists follow the Arrangement pattern: readonly, created at construction,
    /// and filled in place through getter-only properties.
    /// </summary>
    private readonly List<int> _penalty_kicker_ids = new List<int>();
    private readonly List<int> _corner_kicker_ids = new List<int>();
    private readonly List<int> _free_kick_kicker_ids = new List<int>();

    public TeamRoles() { }

    [ProtoMember(1, Name = "penalty_kicker_ids", DataFormat = DataFormat.TwosComplement)]
    public List<int> penalty_kicker_ids {
      get { return _penalty_kicker_ids; }
    }

    [ProtoMember(2, Name = "corner_kicker_ids", DataFormat = DataFormat.TwosComplement)]
    public List<int> corner_kicker_ids {
      get { return _corner_kicker_ids; }
    }

    [ProtoMember(3, Name = "free_kick_kicker_ids", DataFormat = DataFormat.TwosComplement)]
    public List<int> free_kick_kicker_ids {
      get { return _free_kick_kicker_ids; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// State of one building, sent with all five core members required.
  /// </summary>
  [Serializable]
  [ProtoContract(Name = "Building")]
  public class Building : IExtensible {
    private IExtension extensionObject;

    public Building() { }

    [ProtoMember(1, IsRequired = true, Name = "id", DataFormat = DataFormat.TwosComplement)]
    public int id { get; set; }

    [ProtoMember(2, IsRequired = true, Name = "level", DataFormat = DataFormat.TwosComplement)]
    public int level { get; set; }

    [ProtoMember(3, IsRequired = true, Name = "available_money", DataFormat = DataFormat.TwosComplement)]
    public long available_money { get; set; }

    [ProtoMember(4, IsRequired = true, Name = "available_xp", DataFormat = DataFormat.TwosComplement)]
    public long available_xp { get; set; }

    [ProtoMember(5, IsRequired = true, Name = "build_finish_time", DataFormat = DataFormat.TwosComplement)]
    public long build_finish_time { get; set; }

    /// <summary>
    /// Optional with DefaultValue(0): a position_index of 0 is omitted when writing. A reader that
    /// finds no tag 6 keeps the 0 the property already holds, so 0 still round-trips unchanged.
    /// </summary>
    [ProtoMember(6, IsRequired = false, Name = "position_index", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int position_index { get; set; }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Pairs a building id and a resource type with a nested Int64ValueAndDelta message. All three
  /// members are required.
  /// </summary>
  [Serializable]
  [ProtoContract(Name = "WithdrawBuildingResource")]
  public class WithdrawBuildingResource : IExtensible {
    private IExtension extensionObject;

    public WithdrawBuildingResource() { }

    [ProtoMember(1, IsRequired = true, Name = "building_id", DataFormat = DataFormat.TwosComplement)]
    public int building_id { get; set; }

    /// <summary>
    /// An enum is written as the varint of its underlying integer value. Renumbering a ResourceType
    /// member therefore changes what is sent for the same name.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = "resource_type", DataFormat = DataFormat.TwosComplement)]
    public ResourceType resource_type { get; set; }

    [ProtoMember(3, IsRequired = true, Name = "resource", DataFormat = DataFormat.Default)]
    public Int64ValueAndDelta resource { get; set; }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Three required ints, each sent even when zero.
  /// </summary>
  [Serializable]
  [ProtoContract(Name = "Tshirt")]
  public class Tshirt : IExtensible {
    private IExtension extensionObject;

    public Tshirt() { }

    [ProtoMember(1, IsRequired = true, Name = "primary_color", DataFormat = DataFormat.TwosComplement)]
    public int primary_color { get; set; }

    [ProtoMember(2, IsRequired = true, Name = "secondary_color", DataFormat = DataFormat.TwosComplement)]
    public int secondary_color { get; set; }

    [ProtoMember(3, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
    public int type { get; set; }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Wraps a single long in a message of its own, tag 1.
  /// </summary>
  [Serializable]
  [ProtoContract(Name = "ProfileId")]
  public class ProfileId : IExtensible {
    private IExtension extensionObject;

    public ProfileId() { }

    [ProtoMember(1, IsRequired = true, Name = "value", DataFormat = DataFormat.TwosComplement)]
    public long value { get; set; }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [Serializable]
  [ProtoContract(Name = "ShortProfile")]
  public class ShortProfile : IExtensible {
    private IExtension extensionObject;

    public ShortProfile() { }

    /// <summary>
    /// Here the id is a bare long under tag 1, not a nested ProfileId message.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = "profile_id", DataFormat = DataFormat.TwosComplement)]
    public long profile_id { get; set; }

    [ProtoMember(2, IsRequired = true, Name = "nickname", DataFormat = DataFormat.Default)]
    public string nickname { get; set; }

    [ProtoMember(3, IsRequired = true, Name = "display_name", DataFormat = DataFormat.Default)]
    public string display_name { get; set; }

    /// <summary>
    /// Sent as the integer value of the ProfileStatus member, like the enum in
    /// WithdrawBuildingResource.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name = "status", DataFormat = DataFormat.TwosComplement)]
    public ProfileStatus status { get; set; }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [Serializable]
  [ProtoContract(Name = "PublicProfile")]
  public class PublicProfile : IExtensible {
    private IExtension extensionObject;

    public PublicProfile() { }

    /// <summary>
    /// Required nested ShortProfile, so a reader should expect tag 1 in every PublicProfile.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = "short_profile", DataFormat = DataFormat.Default)]
    public ShortProfile short_profile { get; set; }

    /// <summary>
    /// Optional and omitted when null, so readers must check detailed_profile for null before using
    /// it.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = "detailed_profile", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public DetailedProfile detailed_profile { get; set; }

    /// <summary>
    /// Both dates are longs written with TwosComplement, and this contract does not fix their unit.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = "season_end_date", DataFormat = DataFormat.TwosComplement)]
    public long season_end_date { get; set; }

    [ProtoMember(4, IsRequired = true, Name = "last_active_date", DataFormat = DataFormat.TwosComplement)]
    public long last_active_date { get; set; }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [Serializable]
  [ProtoContract(Name = "Account")]
  public class Account : IExtensible {
    private IExtension extensionObject;

    public Account() { }

    [ProtoMember(1, IsRequired = true, Name = "login", DataFormat = DataFormat.Default)]
    public string login { get; set; }

    /// <summary>
    /// common.AuthType comes from another namespace and is written as its integer value, like any
    /// enum.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = "auth_type", DataFormat = DataFormat.TwosComplement)]
    public common.AuthType auth_type { get; set; }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [Serializable]
  [ProtoContract(Name = "Profile")]
  public class Profile : IExtensible {
    private IExtension extensionObject;

    public Profile() { }

    /// <summary>
    /// Only primary_account is required. The other three members are optional and omitted when
    /// null, so a Profile can arrive holding nothing but its primary account.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = "primary_account", DataFormat = DataFormat.Default)]
    public Account primary_account { get; set; }

    [ProtoMember(2, IsRequired = false, Name = "primary_profile", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public PublicProfile primary_profile { get; set; }

    [ProtoMember(3, IsRequired = false, Name = "secondary_account", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public Account secondary_account { get; set; }

    [ProtoMember(4, IsRequired = false, Name = "secondary_profile", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public PublicProfile secondary_profile { get; set; }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [Serializable]
  [ProtoContract(Name = "Championship")]
  public class Championship : IExtensible {
    private IExtension extensionObject;
    /// <summary>
    /// Both collections are created here and exposed only through getters, so deserializing appends
    /// to them. Participants and tours keep the order in which they were written.
    /// </summary>
    private readonly List<Participant> _participants = new List<Participant>();
    private readonly List<Tour> _schedule = new List<Tour>();

    public Championship() { }

    [ProtoMember(1, IsRequired = true, Name = "current_division_number", DataFormat = DataFormat.TwosComplement)]
    public int current_division_number { get; set; }

    [ProtoMember(2, IsRequired = true, Name = "current_tour", DataFormat = DataFormat.TwosComplement)]
    public int current_tour { get; set; }

    /// <summary>
    /// A bool is written as a one-byte varint, 0 or 1. Being required, false is still sent.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = "finished", DataFormat = DataFormat.Default)]
    public bool finished { get; set; }

    [ProtoMember(4, IsRequired = true, Name = "bought_match", DataFormat = DataFormat.Default)]
    public bool bought_match { get; set; }

    [ProtoMember(5, IsRequired = true, Name = "next_match_time", DataFormat = DataFormat.TwosComplement)]
    public long next_match_time { get; set; }

    [ProtoMember(6, Name = "participants", DataFormat = DataFormat.Default)]
    public List<Participant> participants {
      get { return _participants; }
    }

    [ProtoMember(7, Name = "schedule", DataFormat = DataFormat.Default)]
    public List<Tour> schedule {
      get { return _schedule; }
    }

    /// <summary>
    /// Required int under tag 8, written after the two repeated fields in tag order.
    /// </summary>
    [ProtoMember(8, IsRequired = true, Name = "refresh_cnt", DataFormat = DataFormat.TwosComplement)]
    public int refresh_cnt { get; set; }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Per-team counters for a championship entry. The team is identified by the name string, and
  /// Match also refers to teams by string.
  /// </summary>
  [Serializable]
  [ProtoContract(Name = "Participant")]
  public class Participant : IExtensible {
    private IExtension extensionObject;

    public Participant() { }

    [ProtoMember(1, IsRequired = true, Name = "name", DataFormat = DataFormat.Default)]
    public string name { get; set; }

    [ProtoMember(2, IsRequired = true, Name = "score", DataFormat = DataFormat.TwosComplement)]
    public int score { get; set; }

    [ProtoMember(3, IsRequired = true, Name = "wins", DataFormat = DataFormat.TwosComplement)]
    public int wins { get; set; }

    [ProtoMember(4, IsRequired = true, Name = "loses", DataFormat = DataFormat.TwosComplement)]
    public int loses { get; set; }

    [ProtoMember(5, IsRequired = true, Name = "draws", DataFormat = DataFormat.TwosComplement)]
    public int draws { get; set; }

    [ProtoMember(6, IsRequired = true, Name = "scored_goals", DataFormat = DataFormat.TwosComplement)]
    public int scored_goals { get; set; }

    [ProtoMember(7, IsRequired = true, Name = "allowed_goals", DataFormat = DataFormat.TwosComplement)]
    public int allowed_goals { get; set; }

    /// <summary>
    /// Required bool, so false is written explicitly rather than left off.
    /// </summary>
    [ProtoMember(8, IsRequired = true, Name = "is_player", DataFormat = DataFormat.Default)]
    public bool is_player { get; set; }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [Serializable]
  [ProtoContract(Name = "Tour")]
  public class Tour : IExtensible {
    private IExtension extensionObject;
    /// <summary>
    /// Match entries for this tour, decoded in place into the readonly list like the other repeated
    /// fields.
    /// </summary>
    private readonly List<Match> _match = new List<Match>();

    public Tour() { }

    [ProtoMember(1, IsRequired = true, Name = "tour_number", DataFormat = DataFormat.TwosComplement)]
    public int tour_number { get; set; }

    [ProtoMember(2, Name = "match", DataFormat = DataFormat.Default)]
    public List<Match> match {
      get { return _match; }
    }

    /// <summary>
    /// The default literal is 0L, so its type matches the long property. A time of 0 is omitted
    /// when writing and reads back as 0.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name = "time", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(0L)]
    public long time { get; set; }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [Serializable]
  [ProtoContract(Name = "Match")]
  public class Match : IExtensible {
    private IExtension extensionObject;

    public Match() { }

    [ProtoMember(1, IsRequired = true, Name = "team0", DataFormat = DataFormat.Default)]
    public string team0 { get; set; }

    [ProtoMember(2, IsRequired = true, Name = "team1", DataFormat = DataFormat.Default)]
    public string team1 { get; set; }

    /// <summary>
    /// Scores are optional with default 0. A 0-0 result writes neither tag 3 nor tag 4 and still
    /// reads back as 0 for both, so a message that omits the scores cannot be told apart from one
    /// with zero scores.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name = "team0_score", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int team0_score { get; set; }

    [ProtoMember(4, IsRequired = false, Name = "team1_score", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int team1_score { get; set; }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
