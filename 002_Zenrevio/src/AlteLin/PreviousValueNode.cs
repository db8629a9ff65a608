/*
 * Wraps an expression and keeps a nullable previous number plus an optional source expression.
 * Category is the fixed text "PREV". Value and OnLoaded each call a typed delegate fetched from
 * Module1.Invoke by a fixed key with this node.
 */
using System.Runtime.CompilerServices;

namespace AlteLin
{
    public class PreviousValueNode : Expression
    {
        private Expression _input;

        /// <summary>
        /// Because it is a double?, "no value recorded" (null) stays distinct from 0.0. It starts
        /// null since the constructor leaves it alone.
        /// </summary>
        private double? _previous;

        private Expression _source;

        /// <summary>
        /// Source is not set by the constructor and reads null until assigned. NoInlining stops the
        /// JIT from folding these accessors into their callers.
        /// </summary>
        public Expression Source
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _source;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _source = value;
            }
        }

        public PreviousValueNode(Expression n)
        {
            // n is stored as given, with no null check, and IsActive is not derived from it.
            _input = n;
        }

        internal override string Category
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "PREV";
            }
        }

        private delegate double ValueGetter(PreviousValueNode p0);
        private delegate void Resetter(PreviousValueNode p0);

        internal override double Value
        {
            get
            {
                try
                {
                    return ((PreviousValueNode.ValueGetter)(object)Module1.Invoke.Invoke(0x3756))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// OnLoaded calls a void delegate fetched by key with this node. Any exception it raises
        /// passes through the catch unchanged.
        /// </summary>
        internal override void OnLoaded()
        {
            try
            {
                ((PreviousValueNode.Resetter)(object)Module1.Invoke.Invoke(0x3757))(this);
            }
            catch
            {
                throw;
            }
        }
    }
}
