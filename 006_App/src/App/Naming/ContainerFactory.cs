using DryIoc;

namespace App.Naming;

internal static class ContainerFactory
{
	public static Container CreateContainer()
	{
		var b = new Container();

		// Each IEventSink resolve returns the same startup task for the container's lifetime. StartupController's
		// strings are hidden (its culture name among them), so its plain twin Bootstrapper runs the start.
		b.Register<IEventSink, App.Actions.Bootstrapper>(Reuse.Singleton);
		b.Register<IProductInfo, ObdeTro.VersionService>(Reuse.Singleton);
		b.Register<MainWindowHost>(Reuse.Singleton);

		return b;
	}
}
