/*
 * Picks which simulated time record to play out by blending a power-based outcome model with
 * outcomes counted over the simulated generations. getBestTimeRecord sums each side's first-team
 * powers, adds a tactic bonus to the home side and turns the levels into win, draw and lose
 * probabilities. It also sorts the records into win, lose and draw buckets by goals scored after
 * the starting score. The two estimates are blended per outcome, and the caller's outcome value
 * picks the first record of the matching bucket.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Library11x11
{
    public class Autobalance
    {
        //Power difference between teams, which equal to double probability of win
        const Single WIN_DOUBLING_RANGE = 17F;
        const Single DRAW_COEF = 1F;
        const Single EPSILON = 0.0000001F;

        const Int32 TACTIC_WIN = 6;
        const Int32 TACTIC_WIN_BALANCE = 2;

        public const Int32 GENERATION_COUNT = 10;


        public static OutcomeProbabilities getOutcomeProbabilities(Single teamHomePower, Single teamGuestPower, TimeNumber timeNumber)
        {
            OutcomeProbabilities outcomeProbabilities = new OutcomeProbabilities();
            // Win probability halves or doubles away from 0.5 with every WIN_DOUBLING_RANGE of
            // power difference: equal power gives 0.5, home ahead by 17 gives 0.75, and home
            // behind by 17 gives 0.25.
            if (teamHomePower > teamGuestPower)
            {
                outcomeProbabilities.winProbability = (Single)(1 - 0.5 *
                    Math.Pow(2, (teamGuestPower - teamHomePower) / WIN_DOUBLING_RANGE));
            }
            else
            {
                outcomeProbabilities.winProbability = (Single)(0.5 *
                    Math.Pow(2, (teamHomePower - teamGuestPower) / WIN_DOUBLING_RANGE));
            }

            outcomeProbabilities.loseProbability = 1 - outcomeProbabilities.winProbability;
            if (timeNumber != TimeNumber.PENALTY_SHOOTOUT)
            {
                // Outside a shootout, a draw share of sqrt(win * lose) is added and all three
                // shares are renormalised. Equal power gives 0.5, 0.5 and 0.5, which become 1/3
                // each.
                outcomeProbabilities.drawProbability =
                    (Single)Math.Sqrt(outcomeProbabilities.winProbability * outcomeProbabilities.loseProbability);
                Single sum = outcomeProbabilities.winProbability + outcomeProbabilities.drawProbability +
                             outcomeProbabilities.loseProbability;
                outcomeProbabilities.winProbability = outcomeProbabilities.winProbability / sum;
                outcomeProbabilities.drawProbability = outcomeProbabilities.drawProbability / sum;
                outcomeProbabilities.loseProbability = outcomeProbabilities.loseProbability / sum;
            }
            else
            {

                // A shootout always produces a winner, so win and lose already sum to 1.
                outcomeProbabilities.drawProbability = 0;
            }
            return outcomeProbabilities;
        }

        public static TimeRecord getBestTimeRecord(List<TimeRecord> timeRecords, MatchOrder matchOrder, Single outcome, Statistics stats)
        {

            List<TimeRecord> winTimeRecords = new List<TimeRecord>();
            List<TimeRecord> loseTimeRecords = new List<TimeRecord>();
            List<TimeRecord> drawTimeRecords = new List<TimeRecord>();

            Int32 homeTeamLevel = getFinalTeamLevel(matchOrder.OrderHome);
            Int32 guestTeamLevel = getFinalTeamLevel(matchOrder.OrderGuest);
            // The integer division happens before the conversion, so levels of 101 and 100 average
            // to 100.
            Single averageTeamsLevel = (guestTeamLevel + homeTeamLevel)/2;

            // tactic modificator
            Int32 tacticBonus = calcDifferenceByTactics(matchOrder.OrderHome.Tactic, matchOrder.OrderGuest.Tactic, averageTeamsLevel);
            // The bonus goes only to the home level, so a negative value favours the guest.
            homeTeamLevel += tacticBonus;

            // timeRecords must be non-empty, because its first record supplies the time number for
            // the base model.
            OutcomeProbabilities baseOutcomeProbabilities = getOutcomeProbabilities(homeTeamLevel, guestTeamLevel, timeRecords[0].TimeNumber);

            OutcomeProbabilities generationOutcomeProbabilities =
                getGenerationProbabilities(timeRecords, winTimeRecords, loseTimeRecords, drawTimeRecords, stats);

            OutcomeProbabilities resultProbabilities = new OutcomeProbabilities();

            // Draw is blended directly. Win and lose are blended as the win share of decisive
            // results and then scaled into whatever draw leaves, so the three sum to 1.
            resultProbabilities.drawProbability = getFinalProbability(generationOutcomeProbabilities.drawProbability,
                                                                   baseOutcomeProbabilities.drawProbability);

            Single generationWinToLoseCoef = generationOutcomeProbabilities.winProbability /
               (generationOutcomeProbabilities.winProbability + generationOutcomeProbabilities.loseProbability);
            Single baseWinToLoseCoef = baseOutcomeProbabilities.winProbability /
                (baseOutcomeProbabilities.winProbability + baseOutcomeProbabilities.loseProbability);
            resultProbabilities.winProbability = getFinalProbability(generationWinToLoseCoef, baseWinToLoseCoef) * (1 - resultProbabilities.drawProbability);
            resultProbabilities.loseProbability = 1 - resultProbabilities.winProbability - resultProbabilities.drawProbability;

            // outcome is compared against cumulative thresholds: below win selects the first win
            // record, then lose, then draw. The chosen bucket must hold at least one record.
            if (outcome < resultProbabilities.winProbability) {
                return winTimeRecords[0];
            } else if (outcome < (resultProbabilities.winProbability + resultProbabilities.loseProbability + EPSILON)) {
                return loseTimeRecords[0];
            } else {
                return drawTimeRecords[0];
            }
        }


        /// <summary>
        /// Sums two matchups: home attack against guest tackling, then home tackling against guest
        /// attack. Fast attacks gain against pressing and lose against careful tackling, and ball
        /// control is the reverse. Either one gains the smaller step against balanced tackling,
        /// while a balanced attack loses it against any unbalanced tackling. The tackling half
        /// mirrors this. For example, with steps 7 and 2, home fast attacks plus pressing against
        /// guest careful tackling plus balanced attack gives -7 + 2 = -5.
        /// </summary>
        private static Int32 calcDifferenceByTactics(Tactic tactic1, Tactic tactic2, Single averageTeamsLevel) {
            Int32 bonus = 0;
            Int32 currentTacticWin = getCurrentTacticWin(averageTeamsLevel);
            Int32 currentTacticWinBalance = getCurrentTacticWinBalance(averageTeamsLevel);
            if (tactic1.AttackStyle == AttackStyle.FAST_ATTACKS) {
                if (tactic2.TacklingStyle == TacklingStyle.PRESSING) {
                    bonus += currentTacticWin;
                }
                else if (tactic2.TacklingStyle == TacklingStyle.CAREFUL_TACKLING)
                {
                    bonus -= currentTacticWin;
                } else if (tactic2.TacklingStyle == TacklingStyle.BALANCED) {
                    bonus += currentTacticWinBalance;
                }
            } else if (tactic1.AttackStyle == AttackStyle.BALL_CONTROL) {
                if (tactic2.TacklingStyle == TacklingStyle.PRESSING) {
                    bonus -= currentTacticWin;
                }
                else if (tactic2.TacklingStyle == TacklingStyle.CAREFUL_TACKLING)
                {
                    bonus += currentTacticWin;
                } else if (tactic2.TacklingStyle == TacklingStyle.BALANCED) {
                    bonus += currentTacticWinBalance;
                }
            } else if (tactic1.AttackStyle == AttackStyle.BALANCED) {
                if (tactic2.TacklingStyle != TacklingStyle.BALANCED) {
                    bonus -= currentTacticWinBalance;
                }
            }
         
            if (tactic1.TacklingStyle == TacklingStyle.CAREFUL_TACKLING) {
                if (tactic2.AttackStyle == AttackStyle.FAST_ATTACKS) {
                    bonus += currentTacticWin;
                }
                else if(tactic2.AttackStyle == AttackStyle.BALL_CONTROL)
                {
                    bonus -= currentTacticWin;
                } else if (tactic2.AttackStyle == AttackStyle.BALANCED) {
                    bonus += currentTacticWinBalance;
                }
            } else if (tactic1.TacklingStyle == TacklingStyle.PRESSING) {
                if (tactic2.AttackStyle == AttackStyle.FAST_ATTACKS)
                {
                    bonus -= currentTacticWin;
                }
                else if (tactic2.AttackStyle == AttackStyle.BALL_CONTROL)
                {
                    bonus += currentTacticWin;
                } else if (tactic2.AttackStyle == AttackStyle.BALANCED) {
                    bonus += currentTacticWinBalance;
                }
            } else if (tactic1.TacklingStyle == TacklingStyle.BALANCED) {
                if (tactic2.AttackStyle != AttackStyle.BALANCED) {
                    bonus -= currentTacticWinBalance;
                }
            }
            return bonus;
        }

        private static Int32 getCurrentTacticWinBalance(Single averageTeamsLevel)
        {
            // A third of the full step, truncated: 7 gives 2.
            return getCurrentTacticWin(averageTeamsLevel)/3;
        }

        private static Int32 getCurrentTacticWin(Single averageTeamLevel) {
            // Grows slowly with level and is truncated: an average of 1000 gives 1000^0.3 ≈ 7.9,
            // so 7.
            return (Int32)Math.Pow(averageTeamLevel, 0.3);
        }

        private static Int32 getFinalTeamLevel(Order order) {
            Int32 teamLevel = 0;
            // Only FirstTeam counts, and each player is rated at their current field position.
            foreach (Footballer f in order.FirstTeam) {
                teamLevel += f.getPowerOnPosition(f.CurrentPositionOnField);
            }
            return teamLevel;
        }

        private static Single getFinalProbability(Single generationProbability, Single baseProbability)
        {
            // linearCoef starts at 1 and 1/1 is 1, so the result is the same whichever input is
            // larger.
            Single linearCoef = 1;
            Single lessProbability = Math.Min(generationProbability, baseProbability);
            Single moreProbability = Math.Max(generationProbability, baseProbability);
            if (generationProbability == moreProbability)
            {
                linearCoef = 1 / linearCoef;
            }
            // Moves from the smaller input toward the larger by the fraction less / (less + 1 -
            // more), so the result stays between them: 0.4 and 0.6 give 0.4 + 0.2 * 0.5 = 0.5.
            return lessProbability + (moreProbability - lessProbability) * (linearCoef * lessProbability) / ((linearCoef * lessProbability) + (1 - moreProbability));
        }

        private static  OutcomeProbabilities getGenerationProbabilities(List<TimeRecord> timeRecords, List<TimeRecord> winTimeRecords, List<TimeRecord> loseTimeRecords, List<TimeRecord> drawTimeRecords, Statistics stats) {
            OutcomeProbabilities outcomeProbabilities = new OutcomeProbabilities();
            
            // Records are classified by goals gained after the starting score, so goals already on
            // the board are ignored; null stats uses a fresh Statistics as the baseline.
            Statistics startStats = stats ?? new Statistics();

            foreach(TimeRecord record in timeRecords)
            {
                if ((record.Stats.Scores.Home - startStats.Scores.Home) >
                    (record.Stats.Scores.Guest - startStats.Scores.Guest))
                {
                    winTimeRecords.Add(record);
                    outcomeProbabilities.winProbability++;
                }
                else if ((record.Stats.Scores.Home - startStats.Scores.Home) <
                    (record.Stats.Scores.Guest - startStats.Scores.Guest))
                {
                    loseTimeRecords.Add(record);
                    outcomeProbabilities.loseProbability++;
                }
                else
                {
                    drawTimeRecords.Add(record);
                    outcomeProbabilities.drawProbability++;
                }
            }
            // Dividing by GENERATION_COUNT rather than timeRecords.Count means the three shares
            // sum to 1 only when exactly that many records are passed.
            outcomeProbabilities.winProbability /= GENERATION_COUNT;
            outcomeProbabilities.loseProbability /= GENERATION_COUNT;
            outcomeProbabilities.drawProbability /= GENERATION_COUNT;
            return outcomeProbabilities;
        }
    }
}
