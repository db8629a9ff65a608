/*
 * Stores a boolean condition delegate, a delay that defaults to 1, and a timestamp that starts at
 * DateTime.MinValue.
 */
using System;

namespace Aircraft_Systems
{
	internal class DelayedCondition
	{
		#region Nested type: ConditionCheck

		internal delegate bool ConditionCheck();

		#endregion

		private readonly ConditionCheck condition;

        private DateTime conditionSince = DateTime.MinValue;
		private readonly int delay = 1;

		/// <summary>
		/// Runs the one-argument constructor first to store the check, then replaces the default
		/// delay.
		/// </summary>
		public DelayedCondition(int delay, ConditionCheck check) : this(check)
		{
			this.delay = delay;
		}

		public DelayedCondition(ConditionCheck check)
		{
			condition = check;
		}
	}
}
