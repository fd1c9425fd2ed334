using ProtoBuf;

namespace selrizo {
    /// <summary>
    /// protobuf-net sends only the numeric Value over the wire. Renumbering any member in these
    /// enums breaks peers built against the old numbers, while renaming a member does not.
    /// </summary>
    [ProtoContract(Name = "PackType")]
    public enum PackType {
        /// <summary>
        /// Zero is the protobuf default, so a pack whose type field is absent reads as CONSUMABLE.
        /// </summary>
        [ProtoEnum(Name = "CONSUMABLE", Value = 0)]      CONSUMABLE           = 0,
        [ProtoEnum(Name = "NON_CONSUMABLE", Value = 1)]  NON_CONSUMABLE       = 1,
        [ProtoEnum(Name = "SUBSCRIPTION", Value = 2)]    SUBSCRIPTION         = 2,
        [ProtoEnum(Name = "THREE_KICKERS", Value = 3)]   THREE_KICKERS        = 3,
    }
    [ProtoContract(Name = "Permissions")]
    public enum Permissions {
        /// <summary>
        /// Each value is a single distinct bit so that Role values can combine them. A new
        /// permission needs a bit not yet used by any existing value.
        /// </summary>
        [ProtoEnum(Name = "CHEATING", Value = 16384)]        CHEATING             = 16384,
        [ProtoEnum(Name = "ASSIGN_ROLES", Value = 32768)]    ASSIGN_ROLES         = 32768,
        [ProtoEnum(Name = "VIEW_LOGS", Value = 16)]          VIEW_LOGS            = 16,
    }
    [ProtoContract(Name = "Platform")]
    public enum Platform {
        [ProtoEnum(Name = "WEB_MAC", Value = 1)]         WEB_MAC              = 1,
        [ProtoEnum(Name = "WEB_WIN", Value = 2)]         WEB_WIN              = 2,
        [ProtoEnum(Name = "ANDROID", Value = 3)]         ANDROID              = 3,
        [ProtoEnum(Name = "IOS", Value = 4)]             IOS                  = 4,
        [ProtoEnum(Name = "EDITOR", Value = 5)]          EDITOR               = 5,
    }
    [ProtoContract(Name = "ProfileStatus")]
    public enum ProfileStatus {
        [ProtoEnum(Name = "OFFLINE", Value = 1)]         OFFLINE              = 1,
        [ProtoEnum(Name = "ONLINE", Value = 2)]          ONLINE               = 2,
    }
    [ProtoContract(Name = "ProtocolVersion")]
    public enum ProtocolVersion {
        /// <summary>
        /// Clients and server compare this number to tell whether they speak the same message set.
        /// Any change to the numbers or meaning of these messages should come with a new value
        /// here.
        /// </summary>
        [ProtoEnum(Name = "CURRENT", Value = 122)]       CURRENT              = 122,
    }
    [ProtoContract(Name = "PvPState")]
    public enum PvPState {
        /// <summary>
        /// LINE_UP through PENALTY follow the order in which a match proceeds. CANCELLED, TECH_LOSS
        /// and TECH_WIN are end results rather than phases of play.
        /// </summary>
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
    [ProtoContract(Name = "RejectedReason")]
    public enum RejectedReason {
        /// <summary>
        /// These codes share the 102xx block. Training errors use 101xx and request errors start at
        /// 10000, so a code alone shows which kind of failure it is. New reasons should stay inside
        /// this block.
        /// </summary>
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
    [ProtoContract(Name = "RequestErrorCode")]
    public enum RequestErrorCode {
        /// <summary>
        /// This is the base of the numbered error ranges used by the other error enums.
        /// </summary>
        [ProtoEnum(Name = "PROFILE_NOT_FOUND", Value = 10000)]                       PROFILE_NOT_FOUND                    = 10000,
    }
    [ProtoContract(Name = "ResourceType")]
    public enum ResourceType {
        [ProtoEnum(Name = "MONEY", Value = 1)]           MONEY                = 1,
        [ProtoEnum(Name = "XP", Value = 2)]              XP                   = 2,
        [ProtoEnum(Name = "BOOSTERS", Value = 3)]        BOOSTERS             = 3,
    }
    [ProtoContract(Name = "Role")]
    public enum Role {
        /// <summary>
        /// ADMIN is the sum of the Permissions values: 49168 = 32768 (ASSIGN_ROLES) + 16384
        /// (CHEATING) + 16 (VIEW_LOGS). A role's permissions are found by masking with a
        /// Permissions value, so changing a Permissions number silently changes what each role
        /// grants.
        /// </summary>
        [ProtoEnum(Name = "ADMIN", Value = 49168)]           ADMIN                = 49168,
        /// <summary>
        /// TESTER is 16400 = 16384 (CHEATING) + 16 (VIEW_LOGS), without ASSIGN_ROLES.
        /// </summary>
        [ProtoEnum(Name = "TESTER", Value = 16400)]          TESTER               = 16400,
        /// <summary>
        /// This equals VIEW_LOGS alone, so it carries exactly one permission bit.
        /// </summary>
        [ProtoEnum(Name = "USER_CAN_VIEW_LOGS", Value = 16)] USER_CAN_VIEW_LOGS   = 16,
        /// <summary>
        /// Zero carries no permission bits, and it is also the value an unset role field reads as.
        /// </summary>
        [ProtoEnum(Name = "USER", Value = 0)]                USER                 = 0,
    }
    [ProtoContract(Name = "SellKickerError")]
    public enum SellKickerError {
        /// <summary>
        /// Unlike the other error enums, this one numbers from 1 rather than from a 10xxx block, so
        /// its values can overlap with other small enum numbers.
        /// </summary>
        [ProtoEnum(Name = "UNKNOWN_TALENT", Value = 1)]  UNKNOWN_TALENT       = 1,
    }
    [ProtoContract(Name = "SpecialistType")]
    public enum SpecialistType {
        [ProtoEnum(Name = "BUILDER", Value = 1)]         BUILDER              = 1,
        [ProtoEnum(Name = "COACH", Value = 2)]           COACH                = 2,
        [ProtoEnum(Name = "SCOUT", Value = 3)]           SCOUT                = 3,
        [ProtoEnum(Name = "VETERAN", Value = 4)]         VETERAN              = 4,
        [ProtoEnum(Name = "DOCTOR", Value = 5)]          DOCTOR               = 5,
        [ProtoEnum(Name = "SURGEON", Value = 6)]         SURGEON              = 6,
    }
    [ProtoContract(Name = "Stage")]
    public enum Stage {
        /// <summary>
        /// Zero is the protobuf default, so an absent stage reads as UNDEFINED. The other numbers
        /// grow the further a stage is from the final: FINAL is 1, SEMI is 2, QUARTER is 3, EIGHTS
        /// is 4.
        /// </summary>
        [ProtoEnum(Name = "UNDEFINED", Value = 0)]       UNDEFINED            = 0,
        [ProtoEnum(Name = "FINAL", Value = 1)]           FINAL                = 1,
        [ProtoEnum(Name = "SEMI", Value = 2)]            SEMI                 = 2,
        [ProtoEnum(Name = "QUARTER", Value = 3)]         QUARTER              = 3,
        [ProtoEnum(Name = "EIGHTS", Value = 4)]          EIGHTS               = 4,
    }
    [ProtoContract(Name = "TrainingError")]
    public enum TrainingError {
        /// <summary>
        /// These codes share the 101xx block, kept apart from the 102xx rejection codes.
        /// </summary>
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
        [ProtoEnum(Name = "LIST_OF_ALLOWED_POSITIONS_IS_EMPTY", Value = 10115)]  LIST_OF_ALLOWED_POSITIONS_IS_EMPTY  = 10115,
        [ProtoEnum(Name = "NOT_YET_FINISHED_MASTER_CLASS", Value = 10116)]       NOT_YET_FINISHED_MASTER_CLASS       = 10116,
        [ProtoEnum(Name = "NOT_MASTER_CLASS_FOR_COMPLETION", Value = 10117)]     NOT_MASTER_CLASS_FOR_COMPLETION     = 10117,
    }
}
