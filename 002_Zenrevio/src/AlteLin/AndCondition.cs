/*
 * Combines two expressions into a Condition2. Category and IsSatisfied each fetch an object from
 * Module1.Invoke under a fixed numeric key, cast it to a typed delegate and call it with this
 * instance.
 */
using System.Runtime.CompilerServices;

namespace AlteLin
{
    public class AndCondition : Condition2
    {
        private Expression _left;

        private Expression _right;

        public AndCondition(Expression j, Expression k)
        {
            _left = j;
            _right = k;
            // Activity follows j alone, so an inactive k still leaves the condition active. A null
            // j throws NullReferenceException here, after both fields are already stored.
            IsActive = j.IsActive;
        }

        private delegate string NameGetter(AndCondition p0);
        private delegate bool FlagGetter(AndCondition p0);

        internal override string Category
        {
            get
            {
                try
                {
                    // If the fetched object is not a NameGetter, this cast throws
                    // InvalidCastException.
                    return ((AndCondition.NameGetter)(object)Module1.Invoke.Invoke(0x375A))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal override bool IsSatisfied
        {
            get
            {
                try
                {
                    return ((AndCondition.FlagGetter)(object)Module1.Invoke.Invoke(0x375B))(this);
                }
                catch
                {
                    throw;
                }
            }
        }
    }
}
