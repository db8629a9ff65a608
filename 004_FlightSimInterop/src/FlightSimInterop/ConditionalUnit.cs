/*
 * Wraps a caller-supplied ConditionDelegate and an optional parent device. CheckCondition passes
 * the unit to a handler obtained from Module1.Invoke, returns that handler's bool and rethrows any
 * failure.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FlightSimInterop
{
    internal class ConditionalUnit : Device
    {
        protected ConditionalUnit.ConditionDelegate condition;
        protected Device parentNode;
        protected string description = "";

        /// <summary>
        /// Convenience form that leaves parentNode null.
        /// </summary>
        public ConditionalUnit(string name, ConditionalUnit.ConditionDelegate check) : this(name, null, check)
        {
        }

        public ConditionalUnit(string name, Device parent, ConditionalUnit.ConditionDelegate check) : base(name)
        {
            condition = check;
            parentNode = parent;
        }

        public override bool CheckCondition()
        {
            try
            {
                return ((CheckHandler)Module1.Invoke.Invoke(6637)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Parameterless test supplied by the creator and stored in condition.
        /// </summary>
        public delegate bool ConditionDelegate();

        private delegate bool CheckHandler(ConditionalUnit unit);
    }
}
