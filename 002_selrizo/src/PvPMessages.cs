/*
 * Defines protobuf-net message contracts for the PvP exchange: team line-ups, match orders, views,
 * info and results, plus league tables. Each class holds data only, and its members map to wire
 * tags through ProtoMember; serialization identifies them by tag number, not by declaration order.
 * Messages nest: PvPTimeOrder and PvPTimeInfo carry Team objects, PvPTimeInfo can embed a
 * PvPTimeResult, which holds up to two TeamScore entries, and PvPLeague holds a list of
 * PvPLeagueMember. Every class keeps an IExtension slot, so fields under tags it does not declare
 * survive a read followed by a rewrite. The classes are partial, so more members may be declared
 * elsewhere.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace selrizo{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamScore")]
    public partial class TeamScore : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The empty constructor lets protobuf-net create the instance before filling members from
        /// the stream. profile_id and score are required, so they are written even when zero. cards
        /// and injuries are repeated, so they write one entry per element and nothing when empty.
        /// </summary>
        public TeamScore() {}
        
        private long _profile_id;
        /// <summary>
        /// Tag 1 with TwosComplement is a plain varint, so a negative profile_id costs ten bytes on
        /// the wire. Changing the tag number stops this field from being read out of data written
        /// under the old number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"profile_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long profile_id
        {
          get { return _profile_id; }
          set { _profile_id = value; }
        }
        private int _score;
        /// <summary>
        /// There is no range check on score; as a TwosComplement varint a negative value is
        /// sign-extended to ten bytes, while small positive scores take one or two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
          get { return _score; }
          set { _score = value; }
        }
        /// <summary>
        /// The list is readonly and has only a getter, so deserialization adds decoded items to
        /// this existing list instead of replacing it. Reading into an instance that already holds
        /// cards therefore appends to them. A message without tag 3 leaves the list empty, never
        /// null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Cards> _cards = new global::System.Collections.Generic.List<Cards>();
        [global::ProtoBuf.ProtoMember(3, Name=@"cards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Cards> cards
        {
          get { return _cards; }
        }
      
        /// <summary>
        /// Uses the same pattern as cards under tag 4. Nothing here ties the length of injuries to
        /// the length of cards.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Injuries> _injuries = new global::System.Collections.Generic.List<Injuries>();
        [global::ProtoBuf.ProtoMember(4, Name=@"injuries", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Injuries> injuries
        {
          get { return _injuries; }
        }
      
        /// <summary>
        /// Holds fields read under tags this class does not declare. GetExtensionObject creates it
        /// lazily when createIfMissing is true and otherwise may return null, and its contents are
        /// written back out, so unknown data passes through a round trip unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PvPTimeResult")]
    public partial class PvPTimeResult : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// state and match_id are required and always written. Both TeamScore members are optional,
        /// so a result may carry zero, one or both scores.
        /// </summary>
        public PvPTimeResult() {}
        
        private global::selrizo.PvPState _state;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::selrizo.PvPState state
        {
          get { return _state; }
          set { _state = value; }
        }
        private long _match_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"match_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long match_id
        {
          get { return _match_id; }
          set { _match_id = value; }
        }
        /// <summary>
        /// With DefaultValue(null), a null first_team_score is left out of the stream, and a reader
        /// that finds no tag 3 keeps it null. Code reading the score has to handle null.
        /// </summary>
        private TeamScore _first_team_score = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"first_team_score", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TeamScore first_team_score
        {
          get { return _first_team_score; }
          set { _first_team_score = value; }
        }
        /// <summary>
        /// Mirrors first_team_score under tag 4. Which team counts as first is decided by the code
        /// that fills the message, not by this class.
        /// </summary>
        private TeamScore _second_team_score = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"second_team_score", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TeamScore second_team_score
        {
          get { return _second_team_score; }
          set { _second_team_score = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PvPTimeOrder")]
    public partial class PvPTimeOrder : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// match_id, first and state are required here, while time_seed and second are optional and
        /// omitted at their defaults.
        /// </summary>
        public PvPTimeOrder() {}
        
        private long _match_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"match_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long match_id
        {
          get { return _match_id; }
          set { _match_id = value; }
        }
        /// <summary>
        /// time_seed defaults to 0, and a value equal to that default is not written, so a reader
        /// cannot tell an explicit zero seed from an absent one. Both come back as 0.
        /// </summary>
        private long _time_seed = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time_seed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long time_seed
        {
          get { return _time_seed; }
          set { _time_seed = value; }
        }
        /// <summary>
        /// first is marked required but is a reference, so it is null right after construction; the
        /// required flag does not fill it in.
        /// </summary>
        private Team _first;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"first", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Team first
        {
          get { return _first; }
          set { _first = value; }
        }
        /// <summary>
        /// second is optional with a null default, so an order may describe a single team. A null
        /// second is simply omitted from the stream.
        /// </summary>
        private Team _second = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"second", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Team second
        {
          get { return _second; }
          set { _second = value; }
        }
        private global::selrizo.PvPState _state;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::selrizo.PvPState state
        {
          get { return _state; }
          set { _state = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PvPTimeView")]
    public partial class PvPTimeView : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Carries only a match_id and a state, both required, so every encoded view holds both
        /// tags even when the values are at their defaults.
        /// </summary>
        public PvPTimeView() {}
        
        private long _match_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"match_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long match_id
        {
          get { return _match_id; }
          set { _match_id = value; }
        }
        private global::selrizo.PvPState _state;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::selrizo.PvPState state
        {
          get { return _state; }
          set { _state = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Team")]
    public partial class Team : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Members are declared out of tag order, with tags 7 to 9 before 3 to 6. protobuf-net keys
        /// on tag numbers, so reordering the declarations is harmless, but renumbering a tag
        /// changes the wire format. A freshly constructed Team has name, tshirt, strategy and roles
        /// null even though all four are required.
        /// </summary>
        public Team() {}
        
        private long _profile_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"profile_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long profile_id
        {
          get { return _profile_id; }
          set { _profile_id = value; }
        }
        private int _country_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"country_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int country_id
        {
          get { return _country_id; }
          set { _country_id = value; }
        }
        /// <summary>
        /// main_kickers and reserve_kickers share the Kicker element type and are told apart only
        /// by tags 7 and 8. Swapping those tags would swap the two lists for any peer reading
        /// existing data.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::selrizo.Kicker> _main_kickers = new global::System.Collections.Generic.List<global::selrizo.Kicker>();
        [global::ProtoBuf.ProtoMember(7, Name=@"main_kickers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::selrizo.Kicker> main_kickers
        {
          get { return _main_kickers; }
        }
      
        private readonly global::System.Collections.Generic.List<global::selrizo.Kicker> _reserve_kickers = new global::System.Collections.Generic.List<global::selrizo.Kicker>();
        [global::ProtoBuf.ProtoMember(8, Name=@"reserve_kickers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::selrizo.Kicker> reserve_kickers
        {
          get { return _reserve_kickers; }
        }
      
        /// <summary>
        /// Substitution entries are written in list order under tag 9 and read back in the same
        /// order, appended to this existing list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::selrizo.Substitution> _substitutions = new global::System.Collections.Generic.List<global::selrizo.Substitution>();
        [global::ProtoBuf.ProtoMember(9, Name=@"substitutions", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::selrizo.Substitution> substitutions
        {
          get { return _substitutions; }
        }
      
        /// <summary>
        /// name is required, yet it stays null until set.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
          get { return _name; }
          set { _name = value; }
        }
        private global::selrizo.Tshirt _tshirt;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"tshirt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::selrizo.Tshirt tshirt
        {
          get { return _tshirt; }
          set { _tshirt = value; }
        }
        private global::selrizo.Strategy _strategy;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"strategy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::selrizo.Strategy strategy
        {
          get { return _strategy; }
          set { _strategy = value; }
        }
        private global::selrizo.TeamRoles _roles;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"roles", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::selrizo.TeamRoles roles
        {
          get { return _roles; }
          set { _roles = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Substitution")]
    public partial class Substitution : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Pairs two required int ids, who_id and by_whom_id. Nothing in this class checks that
        /// they differ or that they match kickers in the owning Team.
        /// </summary>
        public Substitution() {}
        
        private int _who_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"who_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int who_id
        {
          get { return _who_id; }
          set { _who_id = value; }
        }
        private int _by_whom_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"by_whom_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int by_whom_id
        {
          get { return _by_whom_id; }
          set { _by_whom_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PvPTimeInfo")]
    public partial class PvPTimeInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Combines a match reference and state with one required team and, optionally, a nested
        /// PvPTimeResult under tag 4.
        /// </summary>
        public PvPTimeInfo() {}
        
        private long _match_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"match_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long match_id
        {
          get { return _match_id; }
          set { _match_id = value; }
        }
        private global::selrizo.PvPState _state;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::selrizo.PvPState state
        {
          get { return _state; }
          set { _state = value; }
        }
        private Team _team;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"team", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Team team
        {
          get { return _team; }
          set { _team = value; }
        }
        /// <summary>
        /// time_result is null by default and omitted while null, so info sent without a result
        /// simply lacks tag 4, and readers get null in that case.
        /// </summary>
        private PvPTimeResult _time_result = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"time_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PvPTimeResult time_result
        {
          get { return _time_result; }
          set { _time_result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PvPLeagueMember")]
    public partial class PvPLeagueMember : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// All six members are required, so each encoded member carries every tag from 1 to 6, with
        /// profile_id placed last at tag 6.
        /// </summary>
        public PvPLeagueMember() {}
        
        private int _manager_level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"manager_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int manager_level
        {
          get { return _manager_level; }
          set { _manager_level = value; }
        }
        private string _team_name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"team_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string team_name
        {
          get { return _team_name; }
          set { _team_name = value; }
        }
        private global::selrizo.Tshirt _tshirt;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"tshirt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::selrizo.Tshirt tshirt
        {
          get { return _tshirt; }
          set { _tshirt = value; }
        }
        private int _top11;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"top11", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int top11
        {
          get { return _top11; }
          set { _top11 = value; }
        }
        private int _league_points;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"league_points", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_points
        {
          get { return _league_points; }
          set { _league_points = value; }
        }
        private long _profile_id;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"profile_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long profile_id
        {
          get { return _profile_id; }
          set { _profile_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PvPLeague")]
    public partial class PvPLeague : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// league_id and league_level are required, and members is repeated, with one wire entry
        /// per element.
        /// </summary>
        public PvPLeague() {}
        
        private long _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long league_id
        {
          get { return _league_id; }
          set { _league_id = value; }
        }
        /// <summary>
        /// The list keeps the order it was read in; this class does no sorting by league_points or
        /// any other value.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PvPLeagueMember> _members = new global::System.Collections.Generic.List<PvPLeagueMember>();
        [global::ProtoBuf.ProtoMember(2, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PvPLeagueMember> members
        {
          get { return _members; }
        }
      
        private int _league_level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_level
        {
          get { return _league_level; }
          set { _league_level = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
