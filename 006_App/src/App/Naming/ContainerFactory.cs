using DryIoc;

namespace App.Naming;

internal static class ContainerFactory
{
	public static Container CreateContainer()
	{
		var b = new Container();

		// Each IEventSink resolve returns the same StartupController for the container's lifetime.
		b.Register<IEventSink, StartupController>(Reuse.Singleton);

		return b;
	}
}
