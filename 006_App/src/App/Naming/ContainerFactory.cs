using DryIoc;

namespace App.Naming;

internal static class ContainerFactory
{
	public static Container CreateContainer()
	{
		var container = new Container();

		// Each IEventSink resolve returns the same startup task for the container's lifetime. StartupController's
		// strings are hidden (its culture name among them), so its plain twin Bootstrapper runs the start.
		container.Register<IEventSink, App.Actions.Bootstrapper>(Reuse.Singleton);
		container.Register<IProductInfo, ObdeTro.VersionService>(Reuse.Singleton);
		container.Register<MainWindowHost>(Reuse.Singleton);

		return container;
	}
}
