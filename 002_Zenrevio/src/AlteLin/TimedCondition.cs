/*
 * Pairs a condition delegate with a delay, which is 1 when the one-argument constructor is used,
 * and a start time that begins at DateTime.MinValue.
 */
using BeldaLor;
using CyvoTor;
using System;

namespace AlteLin
{
    class TimedCondition
    {
        private readonly int _delay = 1;
        private readonly ConditionFunc _condition;
        private DateTime _startTime = DateTime.MinValue;

        public delegate bool ConditionFunc();

        public TimedCondition(ConditionFunc condition)
        {
            _condition = condition;
        }

        public TimedCondition(int delay, ConditionFunc condition) : this(condition)
        {
            // The chained constructor stores the condition first, and this line then replaces the
            // default delay.
            _delay = delay;
        }


    }
}
