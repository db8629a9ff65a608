using System;

internal class SessionPolicy
{
	private readonly IRunnable _runnable;

	private static SessionPolicy _instance;

	private static PolicyHost _host;

	private const int TimeoutSeconds = 43200;

	private SessionPolicy(IRunnable runnable)
	{
		_runnable = runnable;
	}

	internal static InvalidOperationException CreateInvalidOperation(string message)
	{
		return new InvalidOperationException(message);
	}
}
