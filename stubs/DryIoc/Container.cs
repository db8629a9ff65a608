// Stands in for DryIoc's Container and Reuse (DryIoc is not served by the package registry): only the members the
// suite calls. Register maps a service to an implementation; Resolve builds it through its public constructor,
// resolving each parameter the same way; Reuse.Singleton keeps the first instance.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DryIoc
{
    public sealed class Reuse
    {
        public static readonly Reuse Singleton = new Reuse();
    }

    public class Container
    {
        private readonly Dictionary<Type, (Type impl, Reuse reuse)> registrations = new Dictionary<Type, (Type, Reuse)>();
        private readonly Dictionary<Type, object> singletons = new Dictionary<Type, object>();

        public void Register<TService, TImplementation>(Reuse reuse = null) where TImplementation : TService
            => registrations[typeof(TService)] = (typeof(TImplementation), reuse);

        public void Register<TService>(Reuse reuse = null) => Register<TService, TService>(reuse);

        public TService Resolve<TService>() => (TService)Resolve(typeof(TService));

        private object Resolve(Type service)
        {
            if (!registrations.TryGetValue(service, out var registration))
                throw new InvalidOperationException("Unable to resolve " + service + ": it is not registered.");
            if (registration.reuse == Reuse.Singleton && singletons.TryGetValue(service, out var existing))
                return existing;
            var constructor = registration.impl.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            var instance = constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
            if (registration.reuse == Reuse.Singleton) singletons[service] = instance;
            return instance;
        }

    }
}
