/*
 * A time record that collects balance data into one BalanceStatistics as events arrive. Each
 * handler takes loosely typed params. The first item names a team, given as a TeamType or its name
 * and read through ToString and Enum.Parse; for triggers it is a string key instead. Later items
 * carry flags or values, and handlers only add to counters.
 */
using System.Collections.Generic;

namespace Library11x11
{
	public class BalanceTimeRecord : TimeRecord
	{
		public BalanceStatistics balanceStatistic;

		/// <summary>
		/// Passing null statistics makes the base build a fresh, empty Statistics for this time.
		/// </summary>
		public BalanceTimeRecord(GenerationParameters generationParameters) : base(generationParameters, null)
		{
			balanceStatistic = new BalanceStatistics();
		}

		internal void triggerEvent(params object[] objects)
		{
			// A first item that is not a string becomes null here, and the dictionary lookup
			// rejects null with ArgumentNullException.
			string triggerName = objects[0] as string;
			if (!balanceStatistic.triggerCounter.ContainsKey(triggerName))
				balanceStatistic.triggerCounter.Add(triggerName, 0);
			balanceStatistic.triggerCounter[triggerName] += 1;
		}

		internal void struggleEvent(params object[] objects)
		{
			TeamType team = (TeamType) System.Enum.Parse(typeof(TeamType), objects[0].ToString());
			balanceStatistic.struggles.AddScoreTo(team);
			// Если у обоих команд один и тот же стат в борьбе - это успех
			if (objects[1] == objects[2])
				balanceStatistic.successStruggles.AddScoreTo(team);
		}

		internal void tacklingEvent(params object[] objects)
		{
			TeamType team = (TeamType) System.Enum.Parse(typeof(TeamType), objects[0].ToString());
			balanceStatistic.tacklings.AddScoreTo(team);
			// Convert.ToBoolean treats a true bool, a nonzero number or the string "True" as
			// success.
			if (System.Convert.ToBoolean(objects[1]))
				balanceStatistic.successTacklings.AddScoreTo(team);
		}

		internal void interceptEvent(params object[] objects)
		{
			TeamType team = (TeamType) System.Enum.Parse(typeof(TeamType), objects[0].ToString());
			balanceStatistic.intercepts.AddScoreTo(team);
		}

		internal void shotDecisionEvent(params object[] objects)
		{
			TeamType team = (TeamType) System.Enum.Parse(typeof(TeamType), objects[0].ToString());
			balanceStatistic.shotDecisions.AddScoreTo(team);
		}

		internal void injuryEvent(params object[] objects)
		{
			TeamType team = (TeamType) System.Enum.Parse(typeof(TeamType), objects[0].ToString());
			balanceStatistic.injuries.AddScoreTo(team);
			if (System.Convert.ToBoolean(objects[1]))
				balanceStatistic.injuriesHeavy.AddScoreTo(team);
		}

		internal void staminaLossEvent(params object[] objects)
		{
			TeamType team = (TeamType) System.Enum.Parse(typeof(TeamType), objects[0].ToString());
			// This is an unboxing cast, so objects[1] must be a boxed Positions value or it throws
			// InvalidCastException.
			Positions position = (Positions) objects[1];
			// Loss is the distance of the given value from 100, for example 73.5 gives 26.5;
			// repeated events for one position add up below.
			float staminaLoss = (float) System.Math.Abs(System.Convert.ToDouble(objects[2]) - 100);

			// Any team other than HOME is counted in the guest dictionary.
			Dictionary<Positions, float> staminaLossDict = team == TeamType.HOME ? balanceStatistic.staminaLossHome : balanceStatistic.staminaLossGuest;

			if (!staminaLossDict.ContainsKey(position))
				staminaLossDict.Add(position, staminaLoss);
			else
				staminaLossDict[position] += staminaLoss;
		}
	}
}
