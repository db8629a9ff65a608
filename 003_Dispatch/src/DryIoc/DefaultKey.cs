using System.Linq.Expressions;
using System.Reflection;
using System;
using System.Runtime.CompilerServices;

namespace DryIoc
{
    /// <summary>
    /// Key for a service registered without a name. Keys differ only by RegistrationOrder, so Of(2)
    /// equals Value.Next().Next(). A DefaultDynamicKey of the same order is never equal, because
    /// Equals checks the type.
    /// </summary>
    internal sealed class DefaultKey : IConvertibleToExpression
    {
        /// <summary>Represents the service registered without key, and resolved with <see cref="Registrator.GetService{TService}(IResolverContext)"/>.</summary>
        public static readonly DefaultKey Value = new DefaultKey(0);

        /// <summary>
        /// SingleMethod needs exactly one method named "Of". ToExpression emits a call to Of, so
        /// order 0 rebuilds to the cached Value.
        /// </summary>
        private static readonly MethodInfo _ofMethod = ReflectionTools.SingleMethod(typeof(DefaultKey), "Of");

        /// <summary>Returns either existing cached <see cref="DefaultKey"/> value, or creates the new one for the defined <paramref name="registrationOrder"/>.</summary>
        public static DefaultKey Of(int registrationOrder) =>
            registrationOrder == 0 ? Value : new DefaultKey(registrationOrder);

        /// <summary>Converts key to static expression.</summary>
        public Expression ToExpression(Func<object, Expression> fallbackConverter) =>
            Expression.Call(_ofMethod, Expression.Constant(RegistrationOrder));

        /// <summary>Returns the key with the next registration order.</summary>
        public DefaultKey Next() => new DefaultKey(RegistrationOrder + 1);

        /// <inheritdoc />
        public override bool Equals(object key) =>
            key is DefaultKey defaultKey && defaultKey.RegistrationOrder == RegistrationOrder;

        /// <summary>Corresponding hash function.</summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override int GetHashCode() => RegistrationOrder;

        /// <inheritdoc />
        public override string ToString() => RegistrationOrder.ToString();

        /// <summary>
        /// Private, so instances come only from Value, Of and Next.
        /// </summary>
        private DefaultKey(int registrationOrder)
        {
            RegistrationOrder = registrationOrder;
        }

        /// <summary>Stores registration order to use for equality</summary>
        public readonly int RegistrationOrder;
    }
}
