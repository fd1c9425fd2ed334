/*
 * Bit-packed player slot: the low 16 bits are one-bit position flags, bits 16–19 hold a slot
 * number and bits 20–23 a slot count, each read by masking with POSITION_MASK, NUMBER_MASK or
 * COUNT_MASK.
 */
using System;

namespace Library11x11 {
    [Flags]
    public enum Positions {
        UNDEFINED = 0,
        GK = 1,
        LD = 2,
        CD = 4,
        RD = 8,
        LWD = 0x10,
        DM = 0x20,
        RWD = 0x40,
        LM = 0x80,
        CM = 0x100,
        RM = 0x200,
        LW = 0x400,
        AM = 0x800,
        RW = 0x1000,
        LF = 0x2000,
        CF = 0x4000,
        RF = 0x8000,
        POSITION_MASK = 0xFFFF,
        /// <summary>
        /// FIRST, SECOND and THIRD are the values 1–3 in the number field, not separate flags, so
        /// THIRD equals FIRST | SECOND.
        /// </summary>
        FIRST = 65536,
        SECOND = 131072,
        THIRD = 196608,
        NUMBER_MASK = 983040,
        ONE = 1048576,
        TWO = 2097152,
        THREE = 3145728,
        COUNT_MASK = 15728640,
        /// <summary>
        /// Example: CF_1_2 is 0x214000, which is TWO (0x200000) + FIRST (0x10000) + CF (0x4000),
        /// meaning slot 1 of 2 on CF.
        /// </summary>
        CF_1_2 = 0x214000,
        CF_2_2 = 2244608,
        CF_1_3 = 3227648,
        CF_2_3 = 3293184,
        CF_3_3 = 3358720,
        CD_1_2 = 0x210004,
        CD_2_2 = 2228228,
        CD_1_3 = 3211268,
        CD_2_3 = 3276804,
        CD_3_3 = 3342340,
        DM_1_2 = 0x210020,
        DM_2_2 = 2228256,
        DM_1_3 = 3211296,
        DM_2_3 = 3276832,
        DM_3_3 = 3342368,
        CM_1_2 = 0x210100,
        CM_2_2 = 2228480,
        CM_1_3 = 3211520,
        CM_2_3 = 3277056,
        CM_3_3 = 3342592,
        AM_1_2 = 0x210800,
        AM_2_2 = 2230272,
        AM_1_3 = 3213312,
        AM_2_3 = 3278848,
        AM_3_3 = 3344384
    }
}
