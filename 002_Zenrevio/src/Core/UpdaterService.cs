/*
 * Runs as a WCF service that implements IUpdater and wraps an UpdateInstaller built from an
 * IUpdateHost. SetContext, Instance and register each pass their arguments to a delegate fetched
 * from Module1.Invoke.Invoke by key.
 */
using BeldaLor;
using System;
using System.Runtime.CompilerServices;
using System.ServiceModel;

namespace Core
{
    /// <summary>
    /// Single keeps one service object for all calls, Any accepts messages at any address, and
    /// Reentrant lets calls re-enter while the service is making an outgoing call, so its state may
    /// be seen mid-operation.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single,
        AddressFilterMode = AddressFilterMode.Any,
        ConcurrencyMode = ConcurrencyMode.Reentrant)]
    internal class UpdaterService : IUpdater
    {
        public UpdateInstaller Host
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return installer; }
        }

        private static IUpdateHost context;

        private static UpdaterService instance;

        readonly UpdateInstaller
            installer;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static UpdaterService()
        {
        }

        /// <summary>
        /// The installer is built only here, from the given host, and it cannot be replaced
        /// afterwards because the field is readonly.
        /// </summary>
        private UpdaterService(IUpdateHost host)
        {
            installer = new UpdateInstaller(host);
        }

        public static void SetContext(IUpdateHost host)
        {
            ((SetContextHandler)Module1.Invoke.Invoke(3778))(host);
        }

        public static UpdaterService Instance
        {
            get
            {
                return ((InstanceGetter)Module1.Invoke.Invoke(3779))();
            }
        }

        public void register(PackageEnum package, string name)
        {
            ((RegisterHandler)Module1.Invoke.Invoke(3780))(this, package, name);
        }

        private delegate void SetContextHandler(IUpdateHost host);
        private delegate UpdaterService InstanceGetter();
        private delegate void RegisterHandler(UpdaterService service, PackageEnum package, string name);
    }
}
