/*
 * Declares how factories are registered, queried and removed by service type and key.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ImTools;

namespace DryIoc
{
    /// <summary>
    /// Lists how a duplicate registration can be treated; AppendNotKeyed is 0, the enum's default.
    /// </summary>
    internal enum IfAlreadyRegistered { AppendNotKeyed, Throw, Keep, Replace, AppendNewImplementation }

    internal interface IRegistrator
    {
        IEnumerable<ServiceRegistrationInfo> GetServiceRegistrations();

        void Register(Factory factory, Type serviceType, object serviceKey, IfAlreadyRegistered? ifAlreadyRegistered, bool isStaticallyChecked);

        /// <summary>
        /// IsRegistered and Unregister narrow the matching factories with a condition over Factory.
        /// </summary>
        bool IsRegistered(Type serviceType, object serviceKey, FactoryType factoryType, Func<Factory, bool> condition);

        void Unregister(Type serviceType, object serviceKey, FactoryType factoryType, Func<Factory, bool> condition);
    }
}
