using System;
using ProtoBuf;

namespace common{
    /// <summary>
    /// ProtoEnum Value is the number sent on the wire. Changing it breaks peers, and by default
    /// protobuf-net rejects a number that maps to no member when reading. default(Version) is 0,
    /// which is not a member here.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Version")]
    public enum Version
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"CURRENT", Value=1)]
      CURRENT = 1
    }
  
    /// <summary>
    /// The only member is 0, which is also default(KickReason). A zero-initialised field therefore
    /// already holds ANOTHER_SESSION_LOGIN.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"KickReason")]
    public enum KickReason
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"ANOTHER_SESSION_LOGIN", Value=0)]
      ANOTHER_SESSION_LOGIN = 0
    }
  
    /// <summary>
    /// No member is 0, so default(SortOrder) is not a valid order. Set it explicitly before
    /// sending.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"SortOrder")]
    public enum SortOrder
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"ASC", Value=1)]
      ASC = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DESC", Value=2)]
      DESC = 2
    }
  
    /// <summary>
    /// NONE is 0 and therefore the default, so an unset AuthType reads as NONE.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"AuthType")]
    public enum AuthType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=0)]
      NONE = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DEVICE", Value=1)]
      DEVICE = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GAME_CENTER", Value=2)]
      GAME_CENTER = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GOOGLE_PLAY", Value=3)]
      GOOGLE_PLAY = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"VK", Value=4)]
      VK = 4
    }
}

namespace selrizo{
    /// <summary>
    /// Numbered from 1, so default(AllianceEventType) is not a member.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"AllianceEventType")]
    public enum AllianceEventType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"MEMBER_JOIN", Value=1)]
      MEMBER_JOIN = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MEMBER_LEAVE", Value=2)]
      MEMBER_LEAVE = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MEMBER_ROLE_CHANGED", Value=3)]
      MEMBER_ROLE_CHANGED = 3
    }
  
    /// <summary>
    /// The values are not contiguous, and they are not flags. Only these four exist, so no other
    /// number between 0 and 255 names a role. A_MEMEBER is 0 and is the default.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"AllianceRole")]
    public enum AllianceRole
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"A_OWNER", Value=255)]
      A_OWNER = 255,
            
      [global::ProtoBuf.ProtoEnum(Name=@"A_ADMIN", Value=254)]
      A_ADMIN = 254,
            
      [global::ProtoBuf.ProtoEnum(Name=@"A_MODERATOR", Value=112)]
      A_MODERATOR = 112,
            
      [global::ProtoBuf.ProtoEnum(Name=@"A_MEMEBER", Value=0)]
      A_MEMEBER = 0
    }
  
    /// <summary>
    /// Each member is a distinct power of two from 1 to 128, so all eight together fit in one byte:
    /// 1+2+...+128 = 255. There is no [Flags] attribute and no 0 member, so a combination such as
    /// SET_ROLE|CHANGE_SETTINGS (6) is not a declared member.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"AlliancePermissions")]
    public enum AlliancePermissions
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"DISBAND_ALLIANCE", Value=1)]
      DISBAND_ALLIANCE = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SET_ROLE", Value=2)]
      SET_ROLE = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CHANGE_SETTINGS", Value=4)]
      CHANGE_SETTINGS = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"REJECT_MEMBERSHIP", Value=8)]
      REJECT_MEMBERSHIP = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"APROVE_MEMBERSHIP", Value=16)]
      APROVE_MEMBERSHIP = 16,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GIVE_ADS", Value=32)]
      GIVE_ADS = 32,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PUBLISH_NEWS", Value=64)]
      PUBLISH_NEWS = 64,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EVICT_MEMBER", Value=128)]
      EVICT_MEMBER = 128
    }
  
    [global::ProtoBuf.ProtoContract(Name=@"AllianceSortProperty")]
    public enum AllianceSortProperty
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"creation_date", Value=1)]
      creation_date = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"rating", Value=2)]
      rating = 2
    }
  
    /// <summary>
    /// Numbered from 1. No member is 0, so 0 cannot be confused with a real error.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"AllianceError")]
    public enum AllianceError
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_ALREADY_EXISTS", Value=1)]
      ALLIANCE_ALREADY_EXISTS = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PLAYER_ALREADY_IN_ALLIANCE", Value=2)]
      PLAYER_ALREADY_IN_ALLIANCE = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGHT_PERMISSIONS", Value=3)]
      NOT_ENOUGHT_PERMISSIONS = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MAX_MEMBERS_LIMIT", Value=4)]
      MAX_MEMBERS_LIMIT = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EXCEED_LIMIT_ON_ADS", Value=5)]
      EXCEED_LIMIT_ON_ADS = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HAS_MEMBERS", Value=6)]
      HAS_MEMBERS = 6
    }
  
    /// <summary>
    /// Codes run from 11001 to 11010, and CommonError runs from 10001 to 10010. The ranges do not
    /// overlap, so the number alone tells which enum a code belongs to. Keep new codes inside their
    /// own range.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"BuildErrorCode")]
    public enum BuildErrorCode
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"UNKNOWN_BUILDING", Value=11001)]
      UNKNOWN_BUILDING = 11001,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_BUILDERS", Value=11002)]
      NOT_ENOUGH_BUILDERS = 11002,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUILDING_NOT_IN_PROGRESS", Value=11003)]
      BUILDING_NOT_IN_PROGRESS = 11003,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUILDING_ALREADY_IN_PROGRESS", Value=11004)]
      BUILDING_ALREADY_IN_PROGRESS = 11004,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NO_BULDERS_AT_ALL", Value=11005)]
      NO_BULDERS_AT_ALL = 11005,
            
      [global::ProtoBuf.ProtoEnum(Name=@"UNKNOWN_REQUEST_TYPE", Value=11006)]
      UNKNOWN_REQUEST_TYPE = 11006,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LOW_FANS_COUNT", Value=11007)]
      LOW_FANS_COUNT = 11007,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LOW_STADIUM_LEVEL", Value=11008)]
      LOW_STADIUM_LEVEL = 11008,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MORE_THAN_ONE_RESOURCE", Value=11009)]
      MORE_THAN_ONE_RESOURCE = 11009,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NO_CONFIGURED_RESOURCES", Value=11010)]
      NO_CONFIGURED_RESOURCES = 11010
    }
  
    /// <summary>
    /// Numbered from 1, so default(BuildType) is not one of Build, Boost or Cancel.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"BuildType")]
    public enum BuildType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"Build", Value=1)]
      Build = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Boost", Value=2)]
      Boost = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Cancel", Value=3)]
      Cancel = 3
    }
  
    /// <summary>
    /// There is no member for "no card"; an absent card is expressed by leaving it out.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CardType")]
    public enum CardType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"YELLOW", Value=1)]
      YELLOW = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RED", Value=2)]
      RED = 2
    }
  
    [global::ProtoBuf.ProtoContract(Name=@"KickerPosition")]
    public enum KickerPosition
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"GOALKEEPER", Value=1)]
      GOALKEEPER = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DEFENDER", Value=2)]
      DEFENDER = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MIDFIELDER", Value=3)]
      MIDFIELDER = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"FORWARDS", Value=4)]
      FORWARDS = 4
    }
  
    [global::ProtoBuf.ProtoContract(Name=@"ChatMessageType")]
    public enum ChatMessageType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"COMMON", Value=1)]
      COMMON = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PVP", Value=2)]
      PVP = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE", Value=3)]
      ALLIANCE = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_ADS", Value=4)]
      ALLIANCE_ADS = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE_EVENT", Value=5)]
      ALLIANCE_EVENT = 5
    }
  
    /// <summary>
    /// Codes run from 10001 to 10010, apart from the BuildErrorCode range that starts at 11001.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CommonError")]
    public enum CommonError
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"MAX_LEVEL", Value=10001)]
      MAX_LEVEL = 10001,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_MONEY", Value=10002)]
      NOT_ENOUGH_MONEY = 10002,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_BOOSTERS", Value=10003)]
      NOT_ENOUGH_BOOSTERS = 10003,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LOW_MANAGER_LEVEL", Value=10004)]
      LOW_MANAGER_LEVEL = 10004,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LOW_XP", Value=10005)]
      LOW_XP = 10005,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LOW_LEVEL", Value=10006)]
      LOW_LEVEL = 10006,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_VIP_LEVEL", Value=10007)]
      NOT_ENOUGH_VIP_LEVEL = 10007,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TOO_LONG_STRING", Value=10008)]
      TOO_LONG_STRING = 10008,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TOO_SHORT_STRING", Value=10009)]
      TOO_SHORT_STRING = 10009,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_BUILDING_LEVEL", Value=10010)]
      NOT_ENOUGH_BUILDING_LEVEL = 10010
    }
  
    [global::ProtoBuf.ProtoContract(Name=@"HeadPartOrder")]
    public enum HeadPartOrder
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"FACES", Value=1)]
      FACES = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NOSES", Value=2)]
      NOSES = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EYES", Value=3)]
      EYES = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EYEBROWS", Value=4)]
      EYEBROWS = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MOUTHS", Value=5)]
      MOUTHS = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HAIRS", Value=6)]
      HAIRS = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BEARDS", Value=7)]
      BEARDS = 7
    }
  
    /// <summary>
    /// NONE is 1, not 0, so default(InjuryType) is not NONE. Set "no injury" explicitly.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"InjuryType")]
    public enum InjuryType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=1)]
      NONE = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PLAYABLE", Value=2)]
      PLAYABLE = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LIGHT", Value=3)]
      LIGHT = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HEAVY", Value=4)]
      HEAVY = 4
    }
  
    /// <summary>
    /// Numbered from 0, so PERK_TRAINING is the default for an unset field.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MasterClassType")]
    public enum MasterClassType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"PERK_TRAINING", Value=0)]
      PERK_TRAINING = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"POSITION_TRAINING", Value=1)]
      POSITION_TRAINING = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TALENT_TRAINING", Value=2)]
      TALENT_TRAINING = 2
    }
}
