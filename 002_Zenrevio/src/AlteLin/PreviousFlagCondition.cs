/*
 * Wraps a Condition2 and keeps a nullable previous flag plus an optional guard condition. Category
 * is the fixed text "PREV". IsSatisfied and OnLoaded each call a typed delegate fetched from
 * Module1.Invoke by a fixed key with this instance.
 */
using System.Runtime.CompilerServices;

namespace AlteLin
{
    public class PreviousFlagCondition : Condition2
    {
        private Condition2 _input;

        /// <summary>
        /// A bool? keeps a "no value yet" state, null, apart from false. It starts null because
        /// nothing assigns it on construction.
        /// </summary>
        private bool? _previous;

        private Condition2 _guard;

        /// <summary>
        /// The constructor does not set Guard, so it stays null until a caller assigns it.
        /// NoInlining keeps each accessor as a real call rather than letting the JIT inline it.
        /// </summary>
        public Condition2 Guard
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _guard;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _guard = value;
            }
        }

        public PreviousFlagCondition(Condition2 j)
        {
            // j is stored without a null check.
            _input = j;
        }

        internal override string Category
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "PREV";
            }
        }

        private delegate bool FlagGetter(PreviousFlagCondition p0);
        private delegate void Resetter(PreviousFlagCondition p0);

        internal override bool IsSatisfied
        {
            get
            {
                try
                {
                    return ((PreviousFlagCondition.FlagGetter)(object)Module1.Invoke.Invoke(0x3754))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// A void delegate is fetched by key and run with this instance. A lookup that yields an
        /// object of another delegate type throws InvalidCastException at the cast.
        /// </summary>
        internal override void OnLoaded()
        {
            try
            {
                ((PreviousFlagCondition.Resetter)(object)Module1.Invoke.Invoke(0x3755))(this);
            }
            catch
            {
                throw;
            }
        }
    }
}
