using System.Linq.Expressions;
using System.Reflection;
using System;
using System.Runtime.CompilerServices;

namespace DryIoc
{
    /// <summary>
    /// Same scheme as DefaultKey but a separate type. A dynamic key never equals a DefaultKey of
    /// the same order, even though both hash to that order.
    /// </summary>
    internal sealed class DefaultDynamicKey : IConvertibleToExpression
    {
        /// <summary>Represents the dynamic service registered without key, and resolved with <see cref="Registrator.GetService{TService}(IResolverContext)"/>.</summary>
        public static readonly DefaultDynamicKey Value = new DefaultDynamicKey(0);

        /// <summary>
        /// Must stay the only method named "Of". ToExpression emits a call to it with the order as
        /// a constant, so order 3 becomes Of(3).
        /// </summary>
        private static readonly MethodInfo _ofMethod = ReflectionTools.SingleMethod(typeof(DefaultDynamicKey), "Of");

        /// <summary>Returns either existing cached <see cref="DefaultDynamicKey"/> value, or creates the new one for the defined <paramref name="registrationOrder"/>.</summary>
        public static DefaultDynamicKey Of(int registrationOrder) =>
            registrationOrder == 0 ? Value : new DefaultDynamicKey(registrationOrder);

        /// <summary>Converts key to static expression.</summary>
        public Expression ToExpression(Func<object, Expression> fallbackConverter) =>
            Expression.Call(_ofMethod, Expression.Constant(RegistrationOrder));

        /// <summary>Returns the key with the next registration order.</summary>
        public DefaultDynamicKey Next() => new DefaultDynamicKey(RegistrationOrder + 1);

        /// <inheritdoc />
        public override bool Equals(object key) =>
            key is DefaultDynamicKey defaultKey && defaultKey.RegistrationOrder == RegistrationOrder;

        /// <summary>Corresponding hash function.</summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override int GetHashCode() => RegistrationOrder;

        /// <inheritdoc />
        public override string ToString() => RegistrationOrder.ToString();

        /// <summary>
        /// Private, so instances come only from Value, Of and Next. Of with order 0 always returns
        /// the shared Value.
        /// </summary>
        private DefaultDynamicKey(int registrationOrder)
        {
            RegistrationOrder = registrationOrder;
        }

        /// <summary>Stores registration order to use for equality</summary>
        public readonly int RegistrationOrder;
    }
}
