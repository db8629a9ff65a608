/*
 * Describes a service by its type and details; Create builds an info from a given type and
 * details.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace DryIoc
{
    internal interface IServiceInfo
    {
        Type ServiceType { get; }
        ServiceDetails Details { get; }
        IServiceInfo Create(Type serviceType, ServiceDetails details);
    }
}
