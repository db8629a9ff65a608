/*
 * Holds the aircraft and the owning panel, and the side checks just return the owner's display
 * flags.
 */
namespace Aircraft_Systems
{
	partial class AdirsPanel
	{
		private sealed partial class DisplayContext
		{
			public AircraftBridge Aircraft;
			public AdirsPanel Owner;

			internal bool IsLeftSideOn()
			{
				return Owner.IsLeftDisplayOn;
			}

			internal bool IsRightSideOn()
			{
				return Owner.IsRightDisplayOn;
			}
		}
	}
}
