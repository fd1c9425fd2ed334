/*
 * Builds the two sample orders and the match order that holds them. Build fills a first team and a
 * bench through Player, then gives chosen players perks and set-piece roles by first-team index.
 * Match pairs a home order at level 70 with a guest order at level 69 under the given seed.
 */
using System.Collections.Generic;
using Library11x11;

/// <summary>
/// Two sample squads: eleven footballers in a 4-4-2 and five substitutes each, with skills, perks,
/// set-piece takers and a tactic.
/// </summary>
public static class Teams
{
    /// <summary>
    /// Slot order matters because Build refers to first-team slots by index: slot 0 is the
    /// goalkeeper, and slots 9 and 10 are the forwards.
    /// </summary>
    static readonly Positions[] Lineup =
    {
        Positions.GK, Positions.LD, Positions.CD, Positions.CD, Positions.RD,
        Positions.LM, Positions.CM, Positions.CM, Positions.RM, Positions.CF, Positions.CF
    };

    static readonly Positions[] Bench = { Positions.GK, Positions.CD, Positions.CM, Positions.RM, Positions.CF };

    public static Order Build(TeamType teamType, int level, Tactic tactic)
    {
        Order order = new Order(teamType);
        order.Tactic = tactic;
        // Shirt numbers run 1 to 11 on the field and 12 to 16 on the bench, where players are five
        // levels lower; the number also drives each player's skill spread.
        int number = 1;
        foreach (Positions position in Lineup)
        {
            order.FirstTeam.Add(Player(number++, position, level));
        }
        foreach (Positions position in Bench)
        {
            order.Substitutes.Add(Player(number++, position, level - 5));
        }

        order.FirstTeam[0].Perks.Add(Perk.GK_PENALTY_MASTER);
        order.FirstTeam[6].Perks.Add(Perk.PLAYMAKER);
        order.FirstTeam[9].Perks.Add(Perk.PENALTIST);
        order.FirstTeam[5].Perks.Add(Perk.CORNER_MASTER);
        order.CornerList.Add(order.FirstTeam[5]);
        order.CornerList.Add(order.FirstTeam[8]);
        order.FreeKickList.Add(order.FirstTeam[7]);
        // Penalty takers in order: forwards #10 and #11, centre midfielders #8 and #7, then centre
        // back #4.
        order.PenaltyList.Add(order.FirstTeam[9]);
        order.PenaltyList.Add(order.FirstTeam[10]);
        order.PenaltyList.Add(order.FirstTeam[7]);
        order.PenaltyList.Add(order.FirstTeam[6]);
        order.PenaltyList.Add(order.FirstTeam[3]);
        return order;
    }

    /// <summary>
    /// Skills vary a little with the shirt number around the team's level.
    /// </summary>
    static Footballer Player(int number, Positions position, int level)
    {
        int[] skills = new int[9];
        for (int i = 0; i < skills.Length; i++)
        {
            // Each skill lies between level - 5 and level + 5. For shirt 1 at level 70, skill 0 is
            // 70 + 7 % 11 - 5 = 72 and skill 1 is 70 + 12 % 11 - 5 = 66.
            skills[i] = level + (number * 7 + i * 5) % 11 - 5;
        }
        if (position != Positions.GK)
        {
            skills[(int)Skill.SHOOTING] += position == Positions.CF ? 10 : 0;
            skills[(int)Skill.TACKLING] += position == Positions.CD ? 10 : 0;
        }
        return new Footballer(number, position, Positions.UNDEFINED, 100, skills, new List<Perk>());
    }

    public static MatchOrder Match(int seed, MatchType matchType = MatchType.PLAYOFF)
    {
        Order home = Build(TeamType.HOME, 70, new Tactic(GeneralTactic.ATTACK, AttackStyle.FAST_ATTACKS, TacklingStyle.PRESSING, 170));
        Order guest = Build(TeamType.GUEST, 69, new Tactic(GeneralTactic.BALANCED, AttackStyle.BALL_CONTROL, TacklingStyle.BALANCED, 128));
        return new MatchOrder(home, guest, seed, matchType);
    }
}
