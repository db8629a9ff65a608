/*
 * Percentage holds a fraction as a nullable double ratio, where 0.5 means fifty percent, and
 * offers factories, parsing, comparison, arithmetic, scaling and formatting for it. Only the
 * constructors, Empty, FromRatio, FromString and ToDecimal2 do their work here. Every other public
 * member gets an object from Module1.Invoke.Invoke using a fixed integer key, casts it to one of
 * the private delegate types declared at the end of the class, and calls it with its own
 * arguments. The TypeConverter attribute sends string conversion through PercentageTypeConverter,
 * which ends in Parse. An instance whose value is null, as made by Empty, can be held but fails in
 * ToDecimal2.
 */
namespace FlightSimInterop
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations.Schema;

    [TypeConverter(typeof(PercentageTypeConverter))]
    [Serializable]
    [ComplexType]
    class Percentage : IComparable, IComparable<Percentage>
    {
        /// <summary>
        /// The stored ratio. Null marks an instance built by the parameterless constructor. It is
        /// written only in the constructors and the private RawValue setter.
        /// </summary>
        private double? value;

	    /// <summary>
	    /// Obsolete with error set to true makes any C# reference to this property a compile error,
	    /// so code has to go through the conversion methods. The attribute does not block access by
	    /// reflection.
	    /// </summary>
	    [Obsolete("Use ToDecimal() or ToPercents() method for an explicite intention. " +
            "This property is public to enable persistence with Entity Framework.", true)]
        public double? RawValue
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => value;
            // The setter is private, so code outside the class cannot assign the ratio directly.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set => this.value = value;
        }

        /// <summary>
        /// With validate true the ratio must lie in 0 to 1 inclusive: 0.5 passes, while 1.2 or
        /// -0.01 throws ArgumentException. NaN also passes, because both comparisons are false for
        /// it. With validate false any double is stored as given.
        /// </summary>
        private Percentage(double ratio, bool validate = false)
        {
            if (validate)
            {
                if (ratio < 0d || ratio > 1d)
                {
                    throw new ArgumentException("A percentage must be between 0 and 100.");
                }
            }

            value = ratio;
        }

        /// <summary>
        /// Leaves value null. It is used by Empty and is internal, so only this assembly can create
        /// a Percentage without a value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal Percentage()
        {
        }

        /// <summary>
        /// Like the other forwarding members, this casts the object returned for key 11432 to
        /// PredicateFunc and invokes it. A mismatched object raises InvalidCastException, and the
        /// bare catch rethrows every exception unchanged.
        /// </summary>
        public static bool IsZero(Percentage percentage)
        {
            try { return ((PredicateFunc)Module1.Invoke.Invoke(11432))(percentage); }
            catch { throw; }
        }

        /// <summary>
        /// Takes a whole number of percents, not a ratio. The conversion is done by the IntFactory
        /// delegate for key 11433.
        /// </summary>
        public static Percentage FromInteger(int percents)
        {
            try { return ((IntFactory)Module1.Invoke.Invoke(11433))(percents); }
            catch { throw; }
        }

        /// <summary>
        /// Unlike FromRatio, which never checks the range, this passes the validate flag on to the
        /// RatioFactory delegate.
        /// </summary>
        public static Percentage Create(double ratio, bool validate = false)
        {
            try { return ((RatioFactory)Module1.Invoke.Invoke(11434))(ratio, validate); }
            catch { throw; }
        }
        
        /// <summary>
        /// Always skips the 0-to-1 check, so FromRatio(2.0) stores a ratio of 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Percentage FromRatio(double ratio)
        {
            return new Percentage(ratio, false);
        }

        /// <summary>
        /// Each read allocates a new instance without a value, so two Empty results are distinct
        /// objects. Whether they compare equal is up to the Equals delegate.
        /// </summary>
        public static Percentage Empty
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => new Percentage();
        }

        /// <summary>
        /// Parsing is delegated under key 11435. FromString and PercentageTypeConverter both end
        /// here, so a change to the accepted text affects all three entry points.
        /// </summary>
        public static Percentage Parse(string text)
        {
            try { return ((StringParser)Module1.Invoke.Invoke(11435))(text); }
            catch { throw; }
        }

        /// <summary>
        /// Equals and GetHashCode use separate delegates, keys 11436 and 11439. They must stay
        /// consistent with each other for hashed collections to work.
        /// </summary>
        public override bool Equals(object obj)
        {
            try { return ((EqualsFunc)Module1.Invoke.Invoke(11436))(this, obj); }
            catch { throw; }
        }

        /// <summary>
        /// Equal, NotEqual and the comparison methods below are static methods marked SpecialName.
        /// Each passes both arguments, which may be null, straight to its own delegate.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static bool Equal(
            Percentage left,
            Percentage right)
        {
            try { return ((EqualOperator)Module1.Invoke.Invoke(11437))(left, right); }
            catch { throw; }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static bool NotEqual(
            Percentage left,
            Percentage right)
        {
            try { return ((NotEqualOperator)Module1.Invoke.Invoke(11438))(left, right); }
            catch { throw; }
        }

        public override int GetHashCode()
        {
            try { return ((HashCodeFunc)Module1.Invoke.Invoke(11439))(this); }
            catch { throw; }
        }

        /// <summary>
        /// CompareTo(object) and CompareTo(Percentage) go to different delegates, keys 11440 and
        /// 11459. Sorting through IComparable and through IComparable&lt;Percentage&gt; therefore
        /// runs separate code.
        /// </summary>
        public int CompareTo(object obj)
        {
            try { return ((CompareToFunc)Module1.Invoke.Invoke(11440))(this, obj); }
            catch { throw; }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static bool LessThan(
            Percentage left,
            Percentage right)
        {
            try { return ((LessThanOperator)Module1.Invoke.Invoke(11441))(left, right); }
            catch { throw; }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static bool GreaterThan(
            Percentage left,
            Percentage right)
        {
            try { return ((GreaterThanOperator)Module1.Invoke.Invoke(11442))(left, right); }
            catch { throw; }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static bool LessOrEqual(
            Percentage left,
            Percentage right)
        {
            try { return ((LessOrEqualOperator)Module1.Invoke.Invoke(11443))(left, right); }
            catch { throw; }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static bool GreaterOrEqual(
            Percentage left,
            Percentage right)
        {
            try { return ((GreaterOrEqualOperator)Module1.Invoke.Invoke(11444))(left, right); }
            catch { throw; }
        }

        /// <summary>
        /// Arithmetic results come from the delegates. Multiply and Divide also have double and
        /// decimal overloads, chosen by the compile-time type of the right operand.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static Percentage Add(
            Percentage left,
            Percentage right)
        {
            try { return ((AddOperator)Module1.Invoke.Invoke(11445))(left, right); }
            catch { throw; }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static Percentage Subtract(
            Percentage left,
            Percentage right)
        {
            try { return ((SubtractOperator)Module1.Invoke.Invoke(11446))(left, right); }
            catch { throw; }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static Percentage Multiply(
            Percentage left,
            double right)
        {
            try { return ((MultiplyByDoubleOperator)Module1.Invoke.Invoke(11447))(left, right); }
            catch { throw; }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static Percentage Multiply(
            Percentage left,
            decimal right)
        {
            try { return ((MultiplyByDecimalOperator)Module1.Invoke.Invoke(11448))(left, right); }
            catch { throw; }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static Percentage Multiply(
            Percentage left,
            Percentage right)
        {
            try { return ((MultiplyOperator)Module1.Invoke.Invoke(11449))(left, right); }
            catch { throw; }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static Percentage Divide(
            Percentage left,
            double right)
        {
            try { return ((DivideByDoubleOperator)Module1.Invoke.Invoke(11450))(left, right); }
            catch { throw; }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static Percentage Divide(
            Percentage left,
            decimal right)
        {
            try { return ((DivideByDecimalOperator)Module1.Invoke.Invoke(11451))(left, right); }
            catch { throw; }
        }

        /// <summary>
        /// Two Divide overloads return double rather than Percentage: a number divided by a
        /// Percentage, and a Percentage divided by a Percentage.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static double Divide(
            double left,
            Percentage right)
        {
            try { return ((DivideDoubleByPercentageOperator)Module1.Invoke.Invoke(11452))(left, right); }
            catch { throw; }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static double Divide(
            Percentage left,
            Percentage right)
        {
            try { return ((DivideOperator)Module1.Invoke.Invoke(11453))(left, right); }
            catch { throw; }
        }

        /// <summary>
        /// Scale has double and decimal overloads backed by separate delegates, keys 11454 and
        /// 11455, so each numeric type keeps its own return type.
        /// </summary>
        public double Scale(double amount)
        {
            try { return ((ScaleDoubleFunc)Module1.Invoke.Invoke(11454))(this, amount); }
            catch { throw; }
        }

        public decimal Scale(decimal amount)
        {
            try { return ((ScaleDecimalFunc)Module1.Invoke.Invoke(11455))(this, amount); }
            catch { throw; }
        }

        public Percentage Power(int exponent)
        {
            try { return ((PowerFunc)Module1.Invoke.Invoke(11456))(this, exponent); }
            catch { throw; }
        }

        public Percentage Negate()
        {
            try { return ((NegateFunc)Module1.Invoke.Invoke(11457))(this); }
            catch { throw; }
        }

        public static Percentage Combine(
            Percentage left,
            Percentage right)
        {
            try { return ((CombineFunc)Module1.Invoke.Invoke(11458))(left, right); }
            catch { throw; }
        }

        public int CompareTo(Percentage other)
        {
            try { return ((CompareToPercentageFunc)Module1.Invoke.Invoke(11459))(this, other); }
            catch { throw; }
        }

        public override string ToString()
        {
            try { return ((ToStringFunc)Module1.Invoke.Invoke(11460))(this); }
            catch { throw; }
        }

        /// <summary>
        /// The meaning of the format string and the flag is defined by the FormatFunc delegate;
        /// this method only forwards them.
        /// </summary>
        public string Format(string format, bool flag)
        {
            try { return ((FormatFunc)Module1.Invoke.Invoke(11461))(this, format, flag); }
            catch { throw; }
        }

        /// <summary>
        /// Returns the stored ratio directly, so an instance made with FromRatio(0.25) gives 0.25.
        /// For a null value, as from Empty, Nullable.Value throws InvalidOperationException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough]
        public double ToDecimal2() => value.Value;

        /// <summary>
        /// Unlike ToDecimal2, the percent form is computed by a delegate. DebuggerStepThrough stops
        /// the debugger from stepping into this wrapper.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public double ToPercents2()
        {
            try { return ((ToPercentsFunc)Module1.Invoke.Invoke(11462))(this); }
            catch { throw; }
        }

        [System.Diagnostics.DebuggerStepThrough]
        public int Sign()
        {
            try { return ((SignFunc)Module1.Invoke.Invoke(11463))(this); }
            catch { throw; }
        }

        /// <summary>
        /// Gives the same result as Parse, under a second name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public static Percentage FromString(string text)
            => Parse(text);

        /// <summary>
        /// These private delegate types fix the signature each forwarding method casts to. If a
        /// parameter list here changes but the object returned for the matching key does not have
        /// the new type, the cast fails at run time.
        /// </summary>
        private delegate Percentage CombineFunc(
            Percentage left,
            Percentage right);

        private delegate int CompareToPercentageFunc(Percentage self, Percentage other);

        private delegate string ToStringFunc(Percentage self);

        private delegate string FormatFunc(Percentage self, string format, bool flag);

        private delegate double ToPercentsFunc(Percentage self);

        private delegate int SignFunc(Percentage self);

        private delegate bool PredicateFunc(Percentage percentage);

        private delegate Percentage IntFactory(int percents);

        /// <summary>
        /// The default value for validate has no effect within this class, because Create always
        /// passes it explicitly.
        /// </summary>
        private delegate Percentage RatioFactory(double ratio, bool validate = false);

        private delegate Percentage StringParser(string text);

        private delegate bool EqualsFunc(Percentage self, object obj);

        private delegate bool EqualOperator(
            Percentage left,
            Percentage right);

        private delegate bool NotEqualOperator(
            Percentage left,
            Percentage right);

        private delegate int HashCodeFunc(Percentage self);

        private delegate int CompareToFunc(Percentage self, object obj);

        private delegate bool LessThanOperator(
            Percentage left,
            Percentage right);

        private delegate bool GreaterThanOperator(
            Percentage left,
            Percentage right);

        private delegate bool LessOrEqualOperator(
            Percentage left,
            Percentage right);

        private delegate bool GreaterOrEqualOperator(
            Percentage left,
            Percentage right);

        private delegate Percentage AddOperator(
            Percentage left,
            Percentage right);

        private delegate Percentage SubtractOperator(
            Percentage left,
            Percentage right);

        private delegate Percentage MultiplyByDoubleOperator(
            Percentage left,
            double right);

        private delegate Percentage MultiplyByDecimalOperator(
            Percentage left,
            decimal right);

        private delegate Percentage MultiplyOperator(
            Percentage left,
            Percentage right);

        private delegate Percentage DivideByDoubleOperator(
            Percentage left,
            double right);

        private delegate Percentage DivideByDecimalOperator(
            Percentage left,
            decimal right);

        private delegate double DivideDoubleByPercentageOperator(
            double left,
            Percentage right);

        private delegate double DivideOperator(
            Percentage left,
            Percentage right);

        private delegate double ScaleDoubleFunc(Percentage self, double amount);

        private delegate decimal ScaleDecimalFunc(Percentage self, decimal amount);

        private delegate Percentage PowerFunc(Percentage self, int exponent);

        private delegate Percentage NegateFunc(Percentage self);
	}
}
