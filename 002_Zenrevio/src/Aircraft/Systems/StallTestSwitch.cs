/*
 * Binds one of the two overhead stall test controls as an "Off"/"Pushed" switch in the flight
 * controls group. The first flag picks both the name suffix and the entity. The switch object is
 * not kept in a field, and its changes reach SetPosition through the callback. Activate and
 * SetPosition each run a handler fetched from Module1.Invoke by an integer key.
 */
using System;
using ObdeTro;

namespace Aircraft_Systems
{
	internal class StallTestSwitch : EntityBinding
	{
		public StallTestSwitch(bool first)
		{
			// When first is true this gives "Stall test 1" with S_OH_STALL_TEST1, and when it is
			// false it gives "Stall test 2" with S_OH_STALL_TEST2.
			new MultiStateSwitch("Stall test " + ((!first) ? 2 : 1),
				EntityLookup.Find(first ? GlobalEntityEnum.S_OH_STALL_TEST1 : GlobalEntityEnum.S_OH_STALL_TEST2),
				ControlGroups.FlightControls, new MultiStateSwitch.ChangeCallback(SetPosition),
				new string[]
				{
					"Off",
					"Pushed"
				});
		}

		public override void Activate()
		{
			try
			{
				((StallTestSwitch.ActivateHandler)Module1.Invoke.Invoke(3240))(this);
			}
			catch
			{
				throw;
			}
		}

		private void SetPosition(int position, int previousPosition)
		{
			try
			{
				((StallTestSwitch.SetPositionHandler)Module1.Invoke.Invoke(3241))(this, position, previousPosition);
			}
			catch
			{
				throw;
			}
		}

		public bool IsPushed;

		private DateTime pushedSince;

		private DateTime lastUpdate;

		private delegate void ActivateHandler(StallTestSwitch p0);

		private delegate void SetPositionHandler(StallTestSwitch p0, int p1, int p2);
	}
}
