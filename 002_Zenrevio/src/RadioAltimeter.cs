/*
 * Builds two labelled radio altimeter channels from the aircraft's active mode and reads their
 * data through a delegate looked up by number.
 */
using BeldaLor.Zentenor429;
using System.ServiceModel;


    internal class RadioAltimeter : LabeledItem
	{
		public RadioAltimeterWord[] Channels;

		public RadioAltimeter(Aircraft aircraft) : base("Radio Altimeter")
		{
			// Only the first channel is created with fail set, and the active mode needs at least
			// two altimeters.
			Channels = new RadioAltimeterWord[2]
			{
					new RadioAltimeterWord(aircraft, aircraft.ActiveMode.RadioAltimeters[0], fail: true),
					new RadioAltimeterWord(aircraft, aircraft.ActiveMode.RadioAltimeters[1], fail: false)
			};
			
		}


		internal BeldaLor.Zentenor429.DataStruct[] ReadData()
		{
			try
			{
				return ((ReadDelegate)Module1.Invoke.Invoke(1759))(this);
			}
			catch
			{
				throw;
			}
		}

		private delegate BeldaLor.Zentenor429.DataStruct[] ReadDelegate(RadioAltimeter p0);
	}
