/*
 * Holds two groups of parameterless true/false checks and two flags only the class itself can set.
 */
using System.Runtime.CompilerServices;

class RuleSet
{
    Condition2[] _additionalConditions;
    Condition2[] _primaryConditions;
    bool _isSatisfied;
    public bool IsSatisfied
    {
        // NoInlining keeps each accessor a real call the JIT does not inline into callers.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _isSatisfied;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            _isSatisfied = value;
        }
    }
    bool _isCompleted;
    public bool IsCompleted
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _isCompleted;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            _isCompleted = value;
        }
    }
    /// <summary>
    /// Passing no extra conditions leaves the params array empty rather than null.
    /// </summary>
    public RuleSet(Condition2[] primaryConditions, params Condition2[] additionalConditions)
    {
        _primaryConditions = primaryConditions;
        _additionalConditions = additionalConditions;
    }
    public delegate bool Condition2();
}
