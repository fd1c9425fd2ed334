/*
 * Defines the enumerations that protobuf-net uses when it reads and writes the protocol's
 * messages. Each ProtoContract attribute names an enum in the schema, and each ProtoEnum attribute
 * ties a member to the integer that is encoded on the wire. The types hold no state and call
 * nothing, so they have no call order. Some groups are linked by their numbers: alliance roles
 * equal sums of alliance permission bits, account roles equal sums of Permissions bits, and the
 * five-digit error enums use separate numeric ranges. Changing any Value changes the encoding, so
 * a peer built against the old numbers would read a different member.
 */
using ProtoBuf;

namespace selrizo {
    /// <summary>
    /// Values start at 1, so the C# default of an AllianceEventType field, which is 0, names no
    /// member of this enum.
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
    /// Each role value equals a sum of AlliancePermissions bits. 255 is all eight bits
    /// (1+2+4+8+16+32+64+128). 254 is the same minus DISBAND_ALLIANCE (1). 112 is PUBLISH_NEWS +
    /// GIVE_ADS + APROVE_MEMBERSHIP (64+32+16). 0 has no bits. A role value can therefore be masked
    /// against a permission with a bitwise AND.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"AllianceRole")]
    public enum AllianceRole
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"A_OWNER", Value=255)]
      A_OWNER = 255,
            
      [global::ProtoBuf.ProtoEnum(Name=@"A_ADMIN", Value=254)]
      A_ADMIN = 254,
            
      /// <summary>
      /// Worked example: 112 &amp; 16 is 16, so this value contains the APROVE_MEMBERSHIP bit. 112
      /// &amp; 128 is 0, so it lacks EVICT_MEMBER.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"A_MODERATOR", Value=112)]
      A_MODERATOR = 112,
            
      /// <summary>
      /// Being 0, this is the value an unset AllianceRole holds in C#.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"A_MEMEBER", Value=0)]
      A_MEMEBER = 0
    }
  
    /// <summary>
    /// Each value is a distinct power of two from 1 to 128, so the eight members fill the eight
    /// bits of one byte. Any set of them can be combined with OR without two members colliding.
    /// There is no Flags attribute, so ToString on a combined value such as 3 prints the number
    /// instead of member names.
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
  
    /// <summary>
    /// The member names are lower-case, and the Name strings repeat them exactly, so the schema
    /// spelling and the C# spelling stay the same.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"AllianceSortProperty")]
    public enum AllianceSortProperty
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"creation_date", Value=1)]
      creation_date = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"rating", Value=2)]
      rating = 2
    }
  
    /// <summary>
    /// Values 1 to 6 overlap the small numbers of SellKickerError and several other enums here. A
    /// bare integer from this enum means something only when it is known to be an AllianceError.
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
    /// Codes run from 11001 to 11010, a range no other error enum in this file uses. CommonError
    /// takes 10001–10010, RequestErrorCode takes 10000, TrainingError takes 10101–10117 and
    /// RejectedReason takes 10201–10211. Any one of these codes therefore identifies its enum by
    /// value alone.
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
    /// Build, Boost and Cancel are numbered 1 to 3, which leaves 0 without a name for an unset
    /// field.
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
  
    [global::ProtoBuf.ProtoContract(Name=@"CardType")]
    public enum CardType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"YELLOW", Value=1)]
      YELLOW = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RED", Value=2)]
      RED = 2
    }
  
    /// <summary>
    /// Values rise from 1 to 4 in the declared order, so ordering by the numeric value keeps
    /// GOALKEEPER first and FORWARDS last.
    /// </summary>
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
  
    /// <summary>
    /// The three alliance-related kinds take the consecutive values 3 to 5, after COMMON and PVP.
    /// </summary>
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
    /// This 10001–10010 block sits directly above RequestErrorCode's 10000. Together the two enums
    /// fill 10000–10010 with no gap and no clash.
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
  
    /// <summary>
    /// Members are numbered 1 to 7 in the declared sequence, so sorting by value reproduces this
    /// order.
    /// </summary>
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
    /// NONE is 1 rather than 0, so the absence of an injury is an explicit value in the encoding.
    /// The C# default of 0 names no member.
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
    /// This enum starts at 0, so an unset MasterClassType reads as PERK_TRAINING.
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
  
    /// <summary>
    /// This enum is also 0-based, so an unset PackType reads as CONSUMABLE. From here on the short
    /// attribute names come through the using directive and resolve to the same protobuf-net
    /// attribute types as the fully qualified names above.
    /// </summary>
    [ProtoContract(Name = "PackType")]
    public enum PackType {
        [ProtoEnum(Name = "CONSUMABLE", Value = 0)]      CONSUMABLE           = 0,
        [ProtoEnum(Name = "NON_CONSUMABLE", Value = 1)]  NON_CONSUMABLE       = 1,
        [ProtoEnum(Name = "SUBSCRIPTION", Value = 2)]    SUBSCRIPTION         = 2,
        [ProtoEnum(Name = "THREE_KICKERS", Value = 3)]   THREE_KICKERS        = 3,
    }
    /// <summary>
    /// Each member is a single bit: 16384 is 2^14, 32768 is 2^15 and 16 is 2^4. Listing them out of
    /// numeric order has no effect on their values.
    /// </summary>
    [ProtoContract(Name = "Permissions")]
    public enum Permissions {
        [ProtoEnum(Name = "CHEATING", Value = 16384)]        CHEATING             = 16384,
        [ProtoEnum(Name = "ASSIGN_ROLES", Value = 32768)]    ASSIGN_ROLES         = 32768,
        [ProtoEnum(Name = "VIEW_LOGS", Value = 16)]          VIEW_LOGS            = 16,
    }
    /// <summary>
    /// Values 1 to 5 leave 0 without a member, as in most enums in this file.
    /// </summary>
    [ProtoContract(Name = "Platform")]
    public enum Platform {
        [ProtoEnum(Name = "WEB_MAC", Value = 1)]         WEB_MAC              = 1,
        [ProtoEnum(Name = "WEB_WIN", Value = 2)]         WEB_WIN              = 2,
        [ProtoEnum(Name = "ANDROID", Value = 3)]         ANDROID              = 3,
        [ProtoEnum(Name = "IOS", Value = 4)]             IOS                  = 4,
        [ProtoEnum(Name = "EDITOR", Value = 5)]          EDITOR               = 5,
    }
    /// <summary>
    /// OFFLINE and ONLINE are 1 and 2, so a field that was never set (0) matches neither.
    /// </summary>
    [ProtoContract(Name = "ProfileStatus")]
    public enum ProfileStatus {
        [ProtoEnum(Name = "OFFLINE", Value = 1)]         OFFLINE              = 1,
        [ProtoEnum(Name = "ONLINE", Value = 2)]          ONLINE               = 2,
    }
    /// <summary>
    /// CURRENT is the only member, with the value 122. Editing that number changes what is encoded
    /// for every field of this type.
    /// </summary>
    [ProtoContract(Name = "ProtocolVersion")]
    public enum ProtocolVersion {
        [ProtoEnum(Name = "CURRENT", Value = 122)]       CURRENT              = 122,
    }
    /// <summary>
    /// Values 1 to 8 follow the declared order without gaps. CANCELLED, TECH_LOSS and TECH_WIN take
    /// 6 to 8, after PENALTY.
    /// </summary>
    [ProtoContract(Name = "PvPState")]
    public enum PvPState {
        [ProtoEnum(Name = "LINE_UP", Value = 1)]         LINE_UP              = 1,
        [ProtoEnum(Name = "FIRST_TIME", Value = 2)]      FIRST_TIME           = 2,
        [ProtoEnum(Name = "SECOND_TIME", Value = 3)]     SECOND_TIME          = 3,
        [ProtoEnum(Name = "OVERTIME", Value = 4)]        OVERTIME             = 4,
        [ProtoEnum(Name = "PENALTY", Value = 5)]         PENALTY              = 5,
        [ProtoEnum(Name = "CANCELLED", Value = 6)]       CANCELLED            = 6,
        [ProtoEnum(Name = "TECH_LOSS", Value = 7)]       TECH_LOSS            = 7,
        [ProtoEnum(Name = "TECH_WIN", Value = 8)]        TECH_WIN             = 8,
    }
    [ProtoContract(Name = "QuestType")]
    public enum QuestType {
        [ProtoEnum(Name = "DAILY", Value = 1)]           DAILY                = 1,
        [ProtoEnum(Name = "ACHIEVEMENT", Value = 2)]     ACHIEVEMENT          = 2,
    }
    /// <summary>
    /// Codes 10201 to 10211 are contiguous and sit in their own hundred, above TrainingError's
    /// 10101–10117.
    /// </summary>
    [ProtoContract(Name = "RejectedReason")]
    public enum RejectedReason {
        [ProtoEnum(Name = "NOT_ENOUGH_MANAGER_LEVEL", Value = 10201)]                NOT_ENOUGH_MANAGER_LEVEL             = 10201,
        [ProtoEnum(Name = "NOT_ENOUGH_GOLD_MEDALS", Value = 10202)]                  NOT_ENOUGH_GOLD_MEDALS               = 10202,
        [ProtoEnum(Name = "WRONG_STAGE", Value = 10203)]                             WRONG_STAGE                          = 10203,
        [ProtoEnum(Name = "CURRENT_CHAMPIONSHIP_IS_NOT_FINISHED", Value = 10204)]    CURRENT_CHAMPIONSHIP_IS_NOT_FINISHED = 10204,
        [ProtoEnum(Name = "CHAMPIONSHIP_IS_NOT_STARTED", Value = 10205)]             CHAMPIONSHIP_IS_NOT_STARTED          = 10205,
        [ProtoEnum(Name = "WRONG_TOUR_NUMBER", Value = 10206)]                       WRONG_TOUR_NUMBER                    = 10206,
        [ProtoEnum(Name = "BAD_REQUEST", Value = 10207)]                             BAD_REQUEST                          = 10207,
        [ProtoEnum(Name = "NEXT_MATCH_TIME", Value = 10208)]                         NEXT_MATCH_TIME                      = 10208,
        [ProtoEnum(Name = "ALREADY_HAS_BOUGHT_MATCH", Value = 10209)]                ALREADY_HAS_BOUGHT_MATCH             = 10209,
        [ProtoEnum(Name = "COULD_NOT_FIND_SPECIALIST", Value = 10210)]               COULD_NOT_FIND_SPECIALIST            = 10210,
        [ProtoEnum(Name = "NOT_ENOUGHT_SPECIALISTS", Value = 10211)]                 NOT_ENOUGHT_SPECIALISTS              = 10211,
    }
    [ProtoContract(Name = "ReplyToJoin")]
    public enum ReplyToJoin {
        [ProtoEnum(Name = "APPROVED", Value = 1)]        APPROVED             = 1,
        [ProtoEnum(Name = "REJECTED", Value = 2)]        REJECTED             = 2,
    }
    /// <summary>
    /// The single code 10000 is the lowest of the five-digit error codes in this file and is one
    /// below CommonError's first value.
    /// </summary>
    [ProtoContract(Name = "RequestErrorCode")]
    public enum RequestErrorCode {
        [ProtoEnum(Name = "PROFILE_NOT_FOUND", Value = 10000)]                       PROFILE_NOT_FOUND                    = 10000,
    }
    [ProtoContract(Name = "ResourceType")]
    public enum ResourceType {
        [ProtoEnum(Name = "MONEY", Value = 1)]           MONEY                = 1,
        [ProtoEnum(Name = "XP", Value = 2)]              XP                   = 2,
        [ProtoEnum(Name = "BOOSTERS", Value = 3)]        BOOSTERS             = 3,
    }
    /// <summary>
    /// Each value equals a sum of Permissions members. ADMIN 49168 = ASSIGN_ROLES 32768 + CHEATING
    /// 16384 + VIEW_LOGS 16. TESTER 16400 = CHEATING 16384 + VIEW_LOGS 16. USER_CAN_VIEW_LOGS 16
    /// equals VIEW_LOGS alone, and USER 0 has none.
    /// </summary>
    [ProtoContract(Name = "Role")]
    public enum Role {
        /// <summary>
        /// Worked example: 49168 &amp; 32768 is 32768, so ADMIN carries the ASSIGN_ROLES bit. 16400
        /// &amp; 32768 is 0, so TESTER does not. Both give 16 when masked with VIEW_LOGS.
        /// </summary>
        [ProtoEnum(Name = "ADMIN", Value = 49168)]           ADMIN                = 49168,
        [ProtoEnum(Name = "TESTER", Value = 16400)]          TESTER               = 16400,
        [ProtoEnum(Name = "USER_CAN_VIEW_LOGS", Value = 16)] USER_CAN_VIEW_LOGS   = 16,
        [ProtoEnum(Name = "USER", Value = 0)]                USER                 = 0,
    }
    /// <summary>
    /// Value 1 also appears in AllianceError and many other enums above, so this code is told apart
    /// only by its type.
    /// </summary>
    [ProtoContract(Name = "SellKickerError")]
    public enum SellKickerError {
        [ProtoEnum(Name = "UNKNOWN_TALENT", Value = 1)]  UNKNOWN_TALENT       = 1,
    }
    /// <summary>
    /// Six kinds are numbered 1 to 6 with no gaps. 0 stays unnamed, as in most enums here.
    /// </summary>
    [ProtoContract(Name = "SpecialistType")]
    public enum SpecialistType {
        [ProtoEnum(Name = "BUILDER", Value = 1)]         BUILDER              = 1,
        [ProtoEnum(Name = "COACH", Value = 2)]           COACH                = 2,
        [ProtoEnum(Name = "SCOUT", Value = 3)]           SCOUT                = 3,
        [ProtoEnum(Name = "VETERAN", Value = 4)]         VETERAN              = 4,
        [ProtoEnum(Name = "DOCTOR", Value = 5)]          DOCTOR               = 5,
        [ProtoEnum(Name = "SURGEON", Value = 6)]         SURGEON              = 6,
    }
    /// <summary>
    /// UNDEFINED takes 0, so an unset Stage reads as UNDEFINED. The remaining values grow in the
    /// declared order from FINAL at 1 to EIGHTS at 4, so one more than a stage's value is the stage
    /// listed after it.
    /// </summary>
    [ProtoContract(Name = "Stage")]
    public enum Stage {
        [ProtoEnum(Name = "UNDEFINED", Value = 0)]       UNDEFINED            = 0,
        [ProtoEnum(Name = "FINAL", Value = 1)]           FINAL                = 1,
        [ProtoEnum(Name = "SEMI", Value = 2)]            SEMI                 = 2,
        [ProtoEnum(Name = "QUARTER", Value = 3)]         QUARTER              = 3,
        [ProtoEnum(Name = "EIGHTS", Value = 4)]          EIGHTS               = 4,
    }
    /// <summary>
    /// Codes 10101 to 10117 are contiguous and occupy their own hundred, between CommonError's
    /// block and RejectedReason's.
    /// </summary>
    [ProtoContract(Name = "TrainingError")]
    public enum TrainingError {
        [ProtoEnum(Name = "UNKNOWN_KICKER", Value = 10101)]                  UNKNOWN_KICKER                       = 10101,
        [ProtoEnum(Name = "NOT_ENOUGH_COACHES", Value = 10102)]              NOT_ENOUGH_COACHES                   = 10102,
        [ProtoEnum(Name = "NO_COACHES_AT_ALL", Value = 10103)]               NO_COACHES_AT_ALL                    = 10103,
        [ProtoEnum(Name = "KICKER_ALREADY_IN_TRAINING", Value = 10104)]      KICKER_ALREADY_IN_TRAINING           = 10104,
        [ProtoEnum(Name = "FREE_SKILL_POINTS", Value = 10105)]               FREE_SKILL_POINTS                    = 10105,
        [ProtoEnum(Name = "NOT_ENOUGH_SKILL_POINTS", Value = 10106)]         NOT_ENOUGH_SKILL_POINTS              = 10106,
        [ProtoEnum(Name = "KICKER_TRAINING_NOT_IN_PROGRESS", Value = 10107)] KICKER_TRAINING_NOT_IN_PROGRESS      = 10107,
        [ProtoEnum(Name = "ALREADY_HAS_COMBINATION", Value = 10108)]         ALREADY_HAS_COMBINATION              = 10108,
        [ProtoEnum(Name = "NOT_ALLOWED_COMBINATION", Value = 10109)]         NOT_ALLOWED_COMBINATION              = 10109,
        [ProtoEnum(Name = "COULD_NOT_CHANGE_KICKER_NUMBER", Value = 10110)]  COULD_NOT_CHANGE_KICKER_NUMBER       = 10110,
        [ProtoEnum(Name = "NOT_ENOUTH_KICKER_LVL", Value = 10111)]           NOT_ENOUTH_KICKER_LVL                = 10111,
        [ProtoEnum(Name = "NOT_ENOUTH_KICKER_TALENT", Value = 10112)]        NOT_ENOUTH_KICKER_TALENT             = 10112,
        [ProtoEnum(Name = "REACHED_MAX_PERKS_CNT", Value = 10113)]           REACHED_MAX_PERKS_CNT                = 10113,
        [ProtoEnum(Name = "REACHED_MAX_TALENT", Value = 10114)]              REACHED_MAX_TALENT                   = 10114,
        /// <summary>
        /// The last three members continue the same sequence directly at 10115, 10116 and 10117,
        /// despite their different column alignment.
        /// </summary>
        [ProtoEnum(Name = "LIST_OF_ALLOWED_POSITIONS_IS_EMPTY", Value = 10115)]  LIST_OF_ALLOWED_POSITIONS_IS_EMPTY  = 10115,
        [ProtoEnum(Name = "NOT_YET_FINISHED_MASTER_CLASS", Value = 10116)]       NOT_YET_FINISHED_MASTER_CLASS       = 10116,
        [ProtoEnum(Name = "NOT_MASTER_CLASS_FOR_COMPLETION", Value = 10117)]     NOT_MASTER_CLASS_FOR_COMPLETION     = 10117,
    }
}
