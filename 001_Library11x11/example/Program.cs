/*
 * Runs one seeded match between the sample teams and prints its score, goals and statistics.
 * Generator.init runs before any generation. The first half is generated, then the second half is
 * given the first half's statistics. The second half's statistics are printed as the match result,
 * beside the half-time score.
 */
using System;
using Library11x11;

/// <summary>
/// Generates both halves of a match between the two sample teams and prints the result.
/// Usage: dotnet run --project 001_Library11x11/example [seed]
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // Without an argument the seed is 1; an argument that is not an integer makes int.Parse
        // throw.
        int seed = args.Length > 0 ? int.Parse(args[0]) : 1;
        Generator.init();

        MatchOrder matchOrder = Teams.Match(seed);
        TimeRecord firstHalf = Generator.generateAutobalancedTime(matchOrder, TimeNumber.FIRST_TIME);
        TimeRecord secondHalf = Generator.generateAutobalancedTime(matchOrder, TimeNumber.SECOND_TIME, firstHalf.Stats);
        Statistics stats = secondHalf.Stats;

        Console.WriteLine("Seed {0}: HOME {1} - {2} GUEST (half time {3} - {4})", seed, stats.Scores.Home, stats.Scores.Guest,
            firstHalf.Stats.Scores.Home, firstHalf.Stats.Scores.Guest);
        foreach (GameEvent gameEvent in stats.GameEvents)
        {
            if (gameEvent.EventType == GameEventType.GOAL)
            {
                Console.WriteLine("  {0}' goal {1} #{2}", gameEvent.Minute, gameEvent.TeamType, gameEvent.Footballer.Number);
            }
        }
        Print("Shots", stats.Shots);
        Print("Shots on goal", stats.ShotsOnGoal);
        Print("Corners", stats.Corners);
        Print("Fouls", stats.Fouls);
        Print("Yellow cards", stats.YellowCards);
        Print("Red cards", stats.RedCards);
        Print("Passes", stats.AllPasses);
        Print("Accurate passes", stats.AccuratePasses);
        int possession = stats.BallPossession.Home + stats.BallPossession.Guest;
        // Percentages use integer division, and guest is 100 minus home, so the two always add to
        // 100: home 2 and guest 1 print 66% - 34%. Zero total possession prints 0% - 0%.
        Console.WriteLine("  {0,-16}{1,3}% - {2}%", "Possession", possession == 0 ? 0 : 100 * stats.BallPossession.Home / possession,
            possession == 0 ? 0 : 100 - 100 * stats.BallPossession.Home / possession);
        Console.WriteLine("  Frames {0} + {1}, added time {2} + {3} min", firstHalf.Frames.Count, secondHalf.Frames.Count,
            firstHalf.AddedMinutes, secondHalf.AddedMinutes);
    }

    static void Print(string name, Scores scores)
    {
        Console.WriteLine("  {0,-16}{1,3} - {2}", name, scores.Home, scores.Guest);
    }
}
