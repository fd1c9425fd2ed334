/*
 * Exercises each public generation entry point of Generator against sample orders from
 * Teams.Match, whose integer argument seeds the match. The constructor loads the configuration
 * before each test. Each test then builds a record and checks its frames, events and Statistics
 * against one another, and in places against fixed constants. A few tests rest on what one
 * particular seed yields, such as a level score after extra time. Private state is reached through
 * reflection where the public API gives no handle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Library11x11;
using Xunit;

// One test a job of Generator's public API, on the two sample teams of the example.
// Generator.init is not thread-safe, so both test classes share one collection and never run at once.
[Collection("Generator")]
public class GeneratorTests
{
    /// <summary>
    /// xUnit builds a new instance of this class for each test, so init runs before every test; the
    /// first test checks that repeated calls leave the loaded configuration alone.
    /// </summary>
    public GeneratorTests()
    {
        Generator.init();
    }

    /// <summary>
    /// Counts the events of one type credited to one team; this links the event list to the
    /// per-team totals in Statistics.
    /// </summary>
    static int Count(IEnumerable<GameEvent> events, GameEventType type, TeamType team)
    {
        return events.Count(e => e.EventType == type && e.TeamType == team);
    }

    [Fact]
    public void InitLoadsOnceAndASecondCallChangesNothing()
    {
        // _config is private and static, so it is read by reflection with a null target; the test
        // breaks if the field is renamed.
        FieldInfo config = typeof(Generator).GetField("_config", BindingFlags.NonPublic | BindingFlags.Static);
        object loaded = config.GetValue(null);
        Assert.NotNull(loaded);
        // A second call must keep the very same object, so Assert.Same compares references, not
        // contents.
        Generator.init();
        Assert.Same(loaded, config.GetValue(null));
    }

    [Fact]
    public void CommonTimeRunsAHalfToItsWhistle()
    {
        // Passing false asks for plain frames rather than the DebugFrame type checked in a later
        // test.
        TimeRecord record = Generator.generateCommonTime(Teams.Match(5), TimeNumber.FIRST_TIME, false);

        // These are broad sanity limits on the number of frames in one half.
        Assert.InRange(record.Frames.Count, 450, 2000);
        Assert.Equal(GameEventType.START_TIME, record.GameEvents.OfType<GameEvent>().First().EventType);
        Assert.Equal(GameEventType.END_TIME, record.GameEvents.OfType<GameEvent>().Last().EventType);
        Frame last = record.Frames[record.Frames.Count - 1];
        Assert.InRange(record.AddedMinutes, 0, 6);
        // The half must run past regulation time plus stoppage time. With 3 added minutes, for
        // example, the last frame sits at 48 × 60 = 2880 game seconds or later.
        Assert.True(last.currentGameSeconds >= (45 + record.AddedMinutes) * 60);

        // Keeps a running tally of the goal events seen so far, so that each frame's score can be
        // checked against every goal up to and including that frame.
        Scores goals = new Scores();
        foreach (Frame frame in record.Frames)
        {
            Assert.Equal(22, frame.FootballersCoords.Count);
            // The absolute value tests both directions from zero. The limits of 60 and 40 lie a
            // little beyond half of the 105 by 68 field asserted in the last test.
            Assert.InRange(Math.Abs(frame.ballCoords.X), 0, 60);
            Assert.InRange(Math.Abs(frame.refereeCoords.Y), 0, 40);
            foreach (GameEvent goal in frame.GameEvents.OfType<GameEvent>().Where(e => e.EventType == GameEventType.GOAL))
            {
                goals.AddScoreTo(goal.TeamType);
                Assert.NotNull(goal.Footballer);
                Assert.InRange(goal.Minute, 1, 45 + record.AddedMinutes);
            }
            // The score carried in each frame must already include any goal event in that same
            // frame.
            Assert.Equal(goals.Home, frame.scores.Home);
            Assert.Equal(goals.Guest, frame.scores.Guest);
        }

        Statistics stats = record.Stats;
        Assert.Equal(goals.Home, stats.Scores.Home);
        Assert.Equal(goals.Guest, stats.Scores.Guest);
        // The goal count in Statistics must match the GOAL events in its own event list, and the
        // next line checks yellow cards the same way.
        Assert.Equal(goals.Home, Count(stats.GameEvents, GameEventType.GOAL, TeamType.HOME));
        Assert.Equal(stats.YellowCards.Home, Count(stats.GameEvents, GameEventType.YELLOW_CARD, TeamType.HOME));
        Assert.True(stats.Shots.Home + stats.Shots.Guest > 0);
        Assert.True(stats.ShotsOnGoal.Home <= stats.Shots.Home && stats.ShotsOnGoal.Guest <= stats.Shots.Guest);
        Assert.True(stats.AccuratePasses.Home <= stats.AllPasses.Home && stats.AllPasses.Home > 0);
        // Possession may not exceed the frame count, which fits at most one possession tick per
        // frame, and it must be at least one.
        Assert.InRange(stats.BallPossession.Home + stats.BallPossession.Guest, 1, record.Frames.Count);
    }

    [Fact]
    public void SameOrdersAndSeedGiveTheSameHalf()
    {
        // Each run gets its own order built from seed 21 instead of sharing one, because the order
        // carries a Random (see RulesTests) that the first run could advance.
        TimeRecord first = Generator.generateCommonTime(Teams.Match(21), TimeNumber.FIRST_TIME, false);
        TimeRecord again = Generator.generateCommonTime(Teams.Match(21), TimeNumber.FIRST_TIME, false);

        Assert.Equal(first.Frames.Count, again.Frames.Count);
        for (int i = 0; i < first.Frames.Count; i++)
        {
            Assert.Equal(first.Frames[i].ballCoords.X, again.Frames[i].ballCoords.X);
            Assert.Equal(first.Frames[i].ballCoords.Y, again.Frames[i].ballCoords.Y);
        }
        // Besides the ball positions, a statistic built up over the whole half must also agree
        // between the two runs.
        Assert.Equal(first.Stats.AllPasses.Home, again.Stats.AllPasses.Home);
    }

    [Fact]
    public void AutobalancedSecondHalfCarriesTheScoreAndWritesBackTheFootballers()
    {
        MatchOrder matchOrder = Teams.Match(11);
        // The same order object feeds both halves, so whatever the first half writes back into its
        // footballers is what the second half starts from.
        TimeRecord firstHalf = Generator.generateAutobalancedTime(matchOrder, TimeNumber.FIRST_TIME);
        // The first half's Stats is passed in as the starting point, so the second half's score
        // and event list can only grow from it, as the next checks assert.
        TimeRecord secondHalf = Generator.generateAutobalancedTime(matchOrder, TimeNumber.SECOND_TIME, firstHalf.Stats);

        Assert.Equal(TimeNumber.SECOND_TIME, secondHalf.TimeNumber);
        Assert.True(secondHalf.Stats.Scores.Home >= firstHalf.Stats.Scores.Home);
        Assert.True(secondHalf.Stats.Scores.Guest >= firstHalf.Stats.Scores.Guest);
        Assert.True(secondHalf.Stats.GameEvents.Count >= firstHalf.Stats.GameEvents.Count);
        Assert.Equal(22, secondHalf.FootballersStamina.Count);
        foreach (Pair<Footballer, float> stamina in secondHalf.FootballersStamina)
        {
            // The recorded float stamina, truncated to int, must equal the footballer's Stamina,
            // which shows the value was written back into the order.
            Assert.Equal((int)stamina.Second, stamina.First.Stamina);
        }
        foreach (Pair<Footballer, Positions> position in secondHalf.FootballersPositions)
        {
            Assert.Equal(position.Second, position.First.CurrentPositionOnField);
        }
        // At least one home starter ends below 100 stamina, so tiring after two halves shows up in
        // the order itself.
        Assert.Contains(matchOrder.OrderHome.FirstTeam, f => f.Stamina < 100);
    }

    [Fact]
    public void TutorialTimePutsTheRequestedSideAhead()
    {
        // With false as the third argument, the test expects the guest side to finish ahead;
        // generatePlayoffMatchWithWinner below follows the same convention.
        TimeRecord record = Generator.generateTutorialTimeWithWinner(Teams.Match(3), TimeNumber.SECOND_TIME, false);

        Assert.True(record.IsTutorial);
        Assert.True(record.Stats.Scores.Guest > record.Stats.Scores.Home);
    }

    [Fact]
    public void ExtraTimePlaysBothExtraHalves()
    {
        TimeRecord record = Generator.generateCommonTime(Teams.Match(8), TimeNumber.EXTRA_TIME, false);

        // Asking for EXTRA_TIME yields the ExtraTimeRecord subtype, and one record spans both
        // extra halves.
        Assert.IsType<ExtraTimeRecord>(record);
        Assert.Contains(record.GameEvents, e => e.EventType == GameEventType.START_SECOND_EXTRA);
        // 30 × 60 = 1800 game seconds, the two extra halves together.
        Assert.True(record.Frames[record.Frames.Count - 1].currentGameSeconds >= 30 * 60);
    }

    [Fact]
    public void PenaltyShootoutAttemptsDecideTheWinner()
    {
        PenaltyShootoutRecord record = Assert.IsType<PenaltyShootoutRecord>(
            Generator.generateCommonTime(Teams.Match(4), TimeNumber.PENALTY_SHOOTOUT, false));

        // Each attempt is a bool that is true when scored, so counting the trues gives each side's
        // goals.
        int home = record.homeTeamAttempts.Count(scored => scored);
        int guest = record.guestTeamAttempts.Count(scored => scored);
        Assert.NotEqual(home, guest);
        Assert.Equal(home, record.Stats.Scores.Home);
        Assert.Equal(guest, record.Stats.Scores.Guest);
        // The test expects the two sides' attempt counts to differ by at most one: 5 against 4
        // passes, 6 against 4 fails.
        Assert.InRange(record.homeTeamAttempts.Count - record.guestTeamAttempts.Count, -1, 1);
        Assert.All(record.Frames, frame => Assert.IsType<PenaltyShootoutFrame>(frame));
    }

    [Fact]
    public void BalanceTimeFillsItsStatisticsFromTheEventSystem()
    {
        // Balance time runs a half in order to collect BalanceStatistics, whose triggerCounter is
        // keyed by trigger name.
        BalanceStatistics stats = Generator.generateBalanceTime(Teams.Match(6)).balanceStatistic;

        // The Start trigger is expected exactly once per half, while EndTime may be counted more
        // than once.
        Assert.Equal(1, stats.triggerCounter["Start"]);
        Assert.True(stats.triggerCounter["EndTime"] >= 1);
        Assert.True(stats.struggles.Home + stats.struggles.Guest > 0);
        Assert.True(stats.tacklings.Home + stats.tacklings.Guest > 0);
        Assert.True(stats.intercepts.Home + stats.intercepts.Guest > 0);
        Assert.True(stats.shotDecisions.Home + stats.shotDecisions.Guest > 0);
        // Successful struggles are a subset of all struggles.
        Assert.True(stats.successStruggles.Home <= stats.struggles.Home);
        // Stamina loss is kept per position for each side, and the guest goalkeeper's entry must
        // exist.
        Assert.True(stats.staminaLossHome.Values.Sum() > 0);
        Assert.True(stats.staminaLossGuest.ContainsKey(Positions.GK));
    }

    [Fact]
    public void PlayoffMatchGoesToExtraTimeAndShootoutWhenLevel()
    {
        // The test relies on seed 3 giving a level score after extra time, which is what makes a
        // shootout necessary.
        MatchRecord match = Generator.generatePlayoffMatch(Teams.Match(3));

        Assert.True(match.Times.ContainsKey(TimeNumber.EXTRA_TIME));
        Assert.True(match.Times.ContainsKey(TimeNumber.PENALTY_SHOOTOUT));
        Statistics afterExtraTime = match.Times[TimeNumber.EXTRA_TIME].Stats;
        // The score is still level after extra time, yet the match total differs, so the shootout
        // goals count towards the match Stats.
        Assert.Equal(afterExtraTime.Scores.Home, afterExtraTime.Scores.Guest);
        Assert.NotEqual(match.Stats.Scores.Home, match.Stats.Scores.Guest);
    }

    [Fact]
    public void PlayoffMatchWithWinnerGivesTheRequestedWinner()
    {
        // Passing false again asks for a guest win of the whole match, extra time and shootout
        // included.
        MatchRecord match = Generator.generatePlayoffMatchWithWinner(Teams.Match(9), false);

        Assert.True(match.Stats.Scores.Guest > match.Stats.Scores.Home);
    }

    [Fact]
    public void DebugFramesCarryFootballersAndTriggers()
    {
        TimeRecord record = Generator.generateCommonTime(Teams.Match(1), TimeNumber.FIRST_TIME, true);

        // With debug set to true, every frame must be a DebugFrame; Assert.IsType both checks the
        // type and casts.
        List<DebugFrame> frames = record.Frames.Select(frame => Assert.IsType<DebugFrame>(frame)).ToList();
        Assert.All(frames, frame => Assert.Equal(22, frame.TeamsDebugInfo.Count));
        // Trigger names are plain strings, and the first trigger of the first frame is Start.
        Assert.Equal("Start", frames[0].triggersRun[0]);
        Assert.Contains(frames, frame => frame.currentTrigger == "Game logic");
        Assert.Contains(frames, frame => frame.triggersRun.Contains("EndTime"));
        // Both sides reach a one-on-one, whichever end they attack.
        Assert.Contains(frames, frame => frame.triggersRun.Contains("OneOnOne") && frame.teamAttack == "HOME");
        Assert.Contains(frames, frame => frame.triggersRun.Contains("OneOnOne") && frame.teamAttack == "GUEST");
    }

    [Fact]
    public void MultFramesReplayOneScript()
    {
        // Script lines are separated by newlines and each holds one call.
        List<Frame> frames = Generator.generateMultFrames(Teams.Match(1), "BallTo(10, 5)\nSleep(3)\nSetBallZ(1)");

        // The three script lines are expected to produce exactly four frames.
        Assert.Equal(4, frames.Count);
        Assert.Equal(10f, frames[0].ballCoords.X, 3);
        // Y is compared by absolute value, so the check holds whichever sign the first frame gives
        // it; both coordinates are compared to three decimal places.
        Assert.Equal(5f, Math.Abs(frames[0].ballCoords.Y), 3);

        // An unknown function name throws, and the exception message quotes the offending script
        // line.
        Exception error = Assert.ThrowsAny<Exception>(() => Generator.generateMultFrames(Teams.Match(1), "NoSuchFunction(1)"));
        Assert.Contains("NoSuchFunction(1)", error.Message);
    }

    [Fact]
    public void SerializableOrderVersionAndFieldConstants()
    {
        MatchOrder source = Teams.Match(13, MatchType.REGULAR);
        MatchOrder copy = Generator.getSerializableMatchOrder(source);

        // A REGULAR order comes back as a PLAYOFF copy, while the seed carries over unchanged.
        Assert.Equal(MatchType.PLAYOFF, copy.MatchType);
        Assert.Equal(13, copy.Seed);
        Assert.Equal(11, copy.OrderGuest.FirstTeam.Count);
        // The copy holds new footballer objects. Its corner list points into its own first team,
        // so shared references inside the order survive the copy.
        Assert.NotSame(source.OrderHome.FirstTeam[5], copy.OrderHome.FirstTeam[5]);
        Assert.Same(copy.OrderHome.FirstTeam[5], copy.OrderHome.CornerList[0]);
        // The penalty lists hold different objects, so they are compared by shirt number in order.
        Assert.Equal(source.OrderHome.PenaltyList.Select(f => f.Number), copy.OrderHome.PenaltyList.Select(f => f.Number));

        // The fixed constants: a field of 105 by 68, a centre circle radius of 9.15 and 10 key
        // frames per real second.
        Assert.Equal(1u, Generator.getGeneratorVersion());
        Assert.Equal(105f, Generator.getFieldWidth());
        Assert.Equal(68f, Generator.getFieldHeight());
        Assert.Equal(9.15f, Generator.getCentralRingRadius());
        Assert.Equal(10, Generator.getKeyFramesByRealSecond());
    }
}
