/*
 * Pairs a service Type with ServiceDetails; Create builds a new info.
 */
using System;
using ImTools;

namespace DryIoc
{
    public interface IServiceInfo
    {
        Type ServiceType { get; }
        ServiceDetails Details { get; }
        IServiceInfo Create(Type serviceType, ServiceDetails details);
    }
}
