namespace DryIoc
{
    /// <summary>Describes a registration provided on demand.</summary>
    internal sealed class DynamicRegistration
    {
        /// <summary>Creates the dynamic registration for the passed one.</summary>
        /// <param name="factory">Factory should be singleton per container, shared by all resolutions and scopes.</param>
        /// <param name="ifAlreadyRegistered">(optional) Specify what to do if service with such type and name (key) already registered.</param>
        /// <param name="serviceKey">(optional) For "named" services. Used to find service type among other similar service types.</param>
        public DynamicRegistration(Factory factory,
            IfAlreadyRegistered ifAlreadyRegistered = DryIoc.IfAlreadyRegistered.AppendNotKeyed,
            object serviceKey = null)
        {
            // A null factory is rejected. The same instance is meant to serve all resolutions and
            // scopes.
            Factory = factory.ThrowIfNull();
            // Null is kept as is for a registration without a key.
            ServiceKey = serviceKey;
            IfAlreadyRegistered = ifAlreadyRegistered;
        }

        /// <summary>Factory to make dynamic registration.</summary>
        public readonly Factory Factory;

        /// <summary>Strategy to deal with case when service is already registered with the same service type and key.</summary>
        public readonly IfAlreadyRegistered IfAlreadyRegistered;

        /// <summary>Service key of registration.</summary>
        public readonly object ServiceKey;
    }
}
