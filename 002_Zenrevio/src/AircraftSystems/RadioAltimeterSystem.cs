/*
 * Models a radio altimeter subsystem with two configured altimeter bindings, and reads its data
 * through a handler looked up by number.
 */
using AircraftSystems;

namespace AircraftSystems
{
	internal class RadioAltimeterSystem : Subsystem
	{
		public SimVariableBinding[] Bindings;

		public RadioAltimeterSystem(AircraftModel aircraft)
			: base("Radio Altimeter")
		{
			// Config.RadioAltimeters needs at least two entries, and only the first binding is
			// passed true.
			Bindings = new SimVariableBinding[2]
			{
				new SimVariableBinding(aircraft, aircraft.Config.RadioAltimeters[0], true),
				new SimVariableBinding(aircraft, aircraft.Config.RadioAltimeters[1], false)
			};
		}

		internal BeldaLor.Zentenor429.DataStruct[] ReadZentenorData()
		{
			try
			{
				// The looked-up object is cast to ReadDataHandler and called with this system, and
				// any exception is rethrown.
				return ((ReadDataHandler)(object)global::Module1.Invoke.Invoke(1690)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		private delegate BeldaLor.Zentenor429.DataStruct[] ReadDataHandler(RadioAltimeterSystem system);
	}
}
