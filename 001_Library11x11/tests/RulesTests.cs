using System.Collections.Generic;
using Library11x11;
using Xunit;

// The rules the generation jobs rest on: autobalance, match order draws and statistics copies.
public class RulesTests
{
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

    [Fact]
    public void OutcomeProbabilitiesDoubleTheWinChancePerSeventeenPoints()
    {
        OutcomeProbabilities time = Autobalance.getOutcomeProbabilities(117, 100, TimeNumber.FIRST_TIME);
        Assert.Equal(0.523f, time.winProbability, 3);
        Assert.Equal(0.302f, time.drawProbability, 3);
        Assert.Equal(0.174f, time.loseProbability, 3);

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
        for (int i = 0; i < 7; i++)
        {
            records.Add(Half(start, 1, 1));
        }

        Assert.Same(win, Autobalance.getBestTimeRecord(records, matchOrder, 0f, start));
        Assert.Same(draw, Autobalance.getBestTimeRecord(records, matchOrder, 0.9999f, start));
        Assert.Same(lose, Autobalance.getBestTimeRecord(records, matchOrder, 0.35f, start));
    }

    [Fact]
    public void MatchOrderDrawsSidesFromTheSeedAndStampsTheTeams()
    {
        MatchOrder first = Teams.Match(42);
        MatchOrder again = Teams.Match(42);
        Assert.Equal(first.LeftTeam, again.LeftTeam);
        Assert.Equal(first.TeamBeginsMatch, again.TeamBeginsMatch);
        Assert.Equal(first.Random.Next(), again.Random.Next());
        Assert.All(first.OrderGuest.Substitutes, f => Assert.Equal(TeamType.GUEST, f.TeamType));
        Assert.All(first.OrderHome.FirstTeam, f => Assert.Equal(TeamType.HOME, f.TeamType));
    }

    [Fact]
    public void StatisticsCopyIsIndependentOfItsSource()
    {
        Statistics source = new Statistics();
        source.Shots.AddScoreTo(TeamType.HOME);
        Statistics copy = new Statistics(source);
        copy.Shots.AddScoreTo(TeamType.HOME);
        copy.SubstitutionsRemains.SubtractScoresTo(TeamType.GUEST);

        Assert.Equal(1, source.Shots.Home);
        Assert.Equal(2, copy.Shots.Home);
        Assert.Equal(3, source.SubstitutionsRemains.Guest);
        Assert.Equal(2, copy.SubstitutionsRemains.Guest);
    }
}
