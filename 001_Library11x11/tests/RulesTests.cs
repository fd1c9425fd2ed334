/*
 * Tests the rules beneath generation one at a time, mostly without running a whole match. Half
 * builds second-half records with chosen period scores to feed Autobalance. Member reads a field,
 * or else a property, by name so that private nested state can be inspected. The pass ranking and
 * player removal tests create private nested types through reflection and call their non-public
 * methods directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Library11x11;
using Xunit;

// The rules the generation jobs rest on: autobalance, match order draws, statistics copies, the pass
// ranking and the removal of a player from the field.
[Collection("Generator")]
public class RulesTests
{
    /// <summary>
    /// Builds a second-half record on the given starting statistics, then adds the requested home
    /// and guest goals to its score one at a time.
    /// </summary>
    static TimeRecord Half(Statistics start, int home, int guest)
    {
        TimeRecord record = new TimeRecord(new GenerationParameters(MatchType.REGULAR, TimeNumber.SECOND_TIME, false, false), start);
        for (int i = 0; i < home; i++)
        {
            record.Stats.Scores.AddScoreTo(TeamType.HOME);
        }
        for (int i = 0; i < guest; i++)
        {
            record.Stats.Scores.AddScoreTo(TeamType.GUEST);
        }
        return record;
    }

    /// <summary>
    /// One flag set covers public, non-public, instance and static members for every reflection
    /// lookup here.
    /// </summary>
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    /// <summary>
    /// Tries a field first and falls back to a property of the same name, so callers need not know
    /// which kind a member is.
    /// </summary>
    static object Member(object target, string name)
    {
        FieldInfo field = target.GetType().GetField(name, Any);
        return field != null ? field.GetValue(target) : target.GetType().GetProperty(name, Any).GetValue(target);
    }

    [Fact]
    public void OutcomeProbabilitiesDoubleTheWinChancePerSeventeenPoints()
    {
        // With home on 117 against guest on 100 in a half, the three chances sum to about one:
        // 0.523 + 0.302 + 0.174 = 0.999.
        OutcomeProbabilities time = Autobalance.getOutcomeProbabilities(117, 100, TimeNumber.FIRST_TIME);
        Assert.Equal(0.523f, time.winProbability, 3);
        Assert.Equal(0.302f, time.drawProbability, 3);
        Assert.Equal(0.174f, time.loseProbability, 3);

        // The weaker side of a shootout gets a 0.25 win chance and no draw chance at all.
        OutcomeProbabilities shootout = Autobalance.getOutcomeProbabilities(100, 117, TimeNumber.PENALTY_SHOOTOUT);
        Assert.Equal(0.25f, shootout.winProbability, 3);
        Assert.Equal(0f, shootout.drawProbability);
    }

    [Fact]
    public void BestTimeRecordIsPickedFromTheBandOfTheDrawAndCountsGoalsSinceTheStart()
    {
        MatchOrder matchOrder = Teams.Match(1);
        Statistics start = new Statistics();
        start.Scores.AddScoreTo(TeamType.GUEST);
        start.Scores.AddScoreTo(TeamType.GUEST);
        // Against a 0:2 start, 1:2 is a home win of the period and 0:3 a loss.
        List<TimeRecord> records = new List<TimeRecord>();
        TimeRecord win = Half(start, 1, 0), lose = Half(start, 0, 1), draw = Half(start, 0, 0);
        records.Add(win);
        records.Add(lose);
        records.Add(draw);
        // These seven 1:1 halves are also draws of the period, yet at 0.9999 the test still
        // expects the 0:0 record.
        for (int i = 0; i < 7; i++)
        {
            records.Add(Half(start, 1, 1));
        }

        // The third argument is the draw: 0 falls in the win band, 0.35 in the loss band and
        // 0.9999 in the draw band. The test therefore expects the bands in the order win, loss,
        // draw for this order.
        Assert.Same(win, Autobalance.getBestTimeRecord(records, matchOrder, 0f, start));
        Assert.Same(draw, Autobalance.getBestTimeRecord(records, matchOrder, 0.9999f, start));
        Assert.Same(lose, Autobalance.getBestTimeRecord(records, matchOrder, 0.35f, start));
    }

    [Fact]
    public void MatchOrderDrawsSidesFromTheSeedAndStampsTheTeams()
    {
        MatchOrder first = Teams.Match(42);
        MatchOrder again = Teams.Match(42);
        // The same seed must give the same side, the same kick-off team and the same Random
        // sequence.
        Assert.Equal(first.LeftTeam, again.LeftTeam);
        Assert.Equal(first.TeamBeginsMatch, again.TeamBeginsMatch);
        Assert.Equal(first.Random.Next(), again.Random.Next());
        // Building the order stamps each footballer with his team, substitutes included.
        Assert.All(first.OrderGuest.Substitutes, f => Assert.Equal(TeamType.GUEST, f.TeamType));
        Assert.All(first.OrderHome.FirstTeam, f => Assert.Equal(TeamType.HOME, f.TeamType));
    }

    [Fact]
    public void StatisticsCopyIsIndependentOfItsSource()
    {
        Statistics source = new Statistics();
        source.Shots.AddScoreTo(TeamType.HOME);
        // The copy constructor must copy each counter, so changing the copy leaves the source as
        // it was.
        Statistics copy = new Statistics(source);
        copy.Shots.AddScoreTo(TeamType.HOME);
        copy.SubstitutionsRemains.SubtractScoresTo(TeamType.GUEST);

        Assert.Equal(1, source.Shots.Home);
        Assert.Equal(2, copy.Shots.Home);
        // Remaining substitutions start at 3 per side, and subtracting one from the copy leaves 2.
        Assert.Equal(3, source.SubstitutionsRemains.Guest);
        Assert.Equal(2, copy.SubstitutionsRemains.Guest);
    }

    [Fact]
    public void PassRankingGivesTheSecondBestPassAtRankTwo()
    {
        Type decisions = typeof(Generator).GetNestedType("FootballerDecisionsSystem", BindingFlags.NonPublic);
        Type passPoint = typeof(Generator).GetNestedType("PassPoint", BindingFlags.NonPublic);
        FieldInfo rating = passPoint.GetField("rating", Any);
        // PassPoint is private, so the list type is built with MakeGenericType and filled through
        // IList.
        IList points = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(passPoint));
        foreach (float value in new[] { 0.9f, 0.2f, 0.5f })
        {
            // Each point is created through a non-public constructor that takes its rating.
            points.Add(Activator.CreateInstance(passPoint, Any, null, new object[] { value }, null));
        }
        Func<object, object, float, float> keepRating = (point, comrade, speed) => (float)rating.GetValue(point);
        // EvaluatingFunction is private and can't be named in code, so CreateDelegate binds the
        // lambda to it, with the lambda's closure as the target. The evaluation simply returns the
        // stored rating.
        Delegate evaluate = Delegate.CreateDelegate(decisions.GetNestedType("EvaluatingFunction"), keepRating.Target, keepRating.Method);

        // Asks for the 2 best of the ratings 0.9, 0.2 and 0.5; the result must be 0.9 then 0.5,
        // best first.
        Array best = (Array)decisions.GetMethod("getNBestPoints", Any).Invoke(null, new object[] { evaluate, points, 2 });

        Assert.Equal(new[] { 0.9f, 0.5f }, best.Cast<object>().Select(point => (float)rating.GetValue(point)));
    }

    [Fact]
    public void RemovingAPlayerRenumbersTheOnFieldPositionHePlayed()
    {
        // This class has no constructor that calls init, so this test loads the configuration
        // itself before building a generator.
        Generator.init();
        // The natural left back plays as the third centre back.
        MatchOrder matchOrder = Teams.Match(1);
        List<Footballer> firstTeam = matchOrder.OrderHome.FirstTeam;
        firstTeam[2].CurrentPositionOnField = Positions.CD_1_3;
        firstTeam[3].CurrentPositionOnField = Positions.CD_2_3;
        firstTeam[1].CurrentPositionOnField = Positions.CD_3_3;
        // The nested TimeGenerator is built through its non-public constructor with the order,
        // null and false. It is then prepared for generating without running a half.
        object generator = Activator.CreateInstance(typeof(Generator).GetNestedType("TimeGenerator", BindingFlags.NonPublic),
            Any, null, new object[] { matchOrder, null, false }, null);
        generator.GetType().GetMethod("setMatchBeforeMultGenerating", Any).Invoke(generator, new object[] { matchOrder });
        object team = Member(Member(generator, "CurrentState"), "teamHome");
        IList onField = (IList)Member(team, "footballersOnField");
        object leftBack = onField.Cast<object>().Single(f => Member(f, "footballer") == firstTeam[1]);

        // Removing the player in CD_3_3 leaves two centre backs, whose positions must be
        // renumbered to CD_1_2 and CD_2_2 in their previous order.
        team.GetType().GetMethod("removeFootballer", Any).Invoke(team, new[] { leftBack });

        Assert.Equal(new[] { Positions.CD_1_2, Positions.CD_2_2 }, onField.Cast<object>()
            .Where(f => Member(f, "footballer") == firstTeam[2] || Member(f, "footballer") == firstTeam[3])
            .Select(f => (Positions)Member(f, "position")));
    }
}
