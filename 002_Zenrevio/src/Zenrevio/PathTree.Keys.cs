namespace ZenreVio
{
	// Text keys the FMS writes (the runway condition at power-up, the segment key of legs when the missed
	// approach becomes the route) and names to the CDU pages on a change (FunctionService.SelectControl).
	// Their texts are in no file: each constant holds its own name.
	sealed partial class PathTree
	{
		internal static class disposedState
		{
			public const string Occurred = "Occurred";
		}

		internal static class populatedState
		{
			public const string Unknown = "Unknown";
		}

		internal static class modeState
		{
			public const string Stall = "Stall";
			public const string Course = "Course";
			public const string Shown = "Shown";
		}
	}
}
