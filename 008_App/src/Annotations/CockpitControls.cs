/*
 * Holds cockpit settings as public fields plus a set of FlightInstrument axes, and defines a
 * WinForms control tied to one axis. CockpitControls builds its axes in field initializers. Its
 * private constructor then marks flaps active, indexes ten axes by name and gives the pitch and
 * roll control-loading axes a "Center" entry. LeverGauge keeps a reference to one such axis along
 * with its drawing pens and font.
 */
using FlightDataBridge;

namespace Annotations {
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Drawing;

	/// <summary>
	/// All fields are public and writable, so any holder of an instance can change them directly;
	/// the initializers below supply the starting values.
	/// </summary>
	public class CockpitControls {
		public int Number1;
		public string Text1;
		public string Text2;
		public int Number2;
		public bool Flag1;
		public string Text3;
		public bool Flag2;
		public bool Flag3;
		public bool Flag4;
		public string Text4;
		public int Number3;
		public string Text5;
		public int Number4;
		public bool Flag5;
		public bool Flag6;
		public bool Flag7;
		public bool Flag8;
		public bool Flag9;
		public string Text6;
		public int Number5;
		public int Number6;
		public bool Flag10;
		public bool Flag11;
		public bool Flag12;
		public bool Flag13;
		public bool Flag14;
		public bool Flag15;
		public bool Flag16;
		public bool Flag17;
		public int Number7;
		public Rectangle? Area1;
		public bool Flag18;
		public bool Flag19;
		public Rectangle? Area2;
		public Rectangle? Area3;
		public string Text7;
		public bool Flag20;
		public bool Flag21;
		public string Text8;
		public int Number8;
		public int Number9;
		public int Number10;
		public int Number11;
		public string Text9;
		public string Text10;
		public string Text11;
		public int Number12;
		public int Number13;
		public int Number14;
		public int Number15;
		public int Number16;
		public int Number17;
		public string Text12;
		public string Text13;
		public string Text14;
		public int Number18;
		public int Number19;
		/// <summary>
		/// Connection defaults are the loopback address, port 8082, an update interval of 40 and
		/// automatic connection.
		/// </summary>
		public string ServerHost = "127.0.0.1";
		public int ServerPort = 8082;
		public int UpdateInterval = 40;
		public bool AutoConnect = true;

		public FlightInstrument TrimIndicator = new FlightInstrument();
		public FlightInstrument Flaps = new FlightInstrument();
		public FlightInstrument Throttle1 = new FlightInstrument();
		public FlightInstrument Throttle2 = new FlightInstrument();
		public FlightInstrument Spoiler = new FlightInstrument();
		public FlightInstrument Reverser1 = new FlightInstrument();
		public FlightInstrument Reverser2 = new FlightInstrument();
		/// <summary>
		/// The three control-loading axes get an explicit range of -65535 to 65535, symmetric
		/// around zero, while the other axes use FlightInstrument's parameterless defaults.
		/// </summary>
		public FlightInstrument ControlLoadingPitch = new FlightInstrument(-65535, 65535);
		public FlightInstrument ControlLoadingRoll = new FlightInstrument(-65535, 65535);
		public FlightInstrument ControlLoadingRudder = new FlightInstrument(-65535, 65535);
		public FlightInstrument ExtraAxis = new FlightInstrument();
		/// <summary>
		/// Keys use the default case-sensitive comparison, so "clpitch" would not find "CLPitch".
		/// </summary>
		private Dictionary<string, FlightInstrument> axesByName = new Dictionary<string, FlightInstrument>();

		/// <summary>
		/// Each range is a two-element array, here 0 and 1000.
		/// </summary>
		public int[] Range1 = new int[] { 0, 1000 };
		public int[] Range2 = new int[] { 0, 1000 };
		public int[] Range3 = new int[] { 0, 1000 };
		public int Scale1 = 100;
		public int Scale2 = 100;
		public int Scale3 = 100;
		public int Scale4 = 100;
		public float Factor = 2.7f;
		public bool Flag22 = true;
		public int Number20 = 30;
		public int Number21 = 30;
		public bool Flag23 = true;
		public int Min1 = -45;
		public int Max1 = 45;
		public int Min2 = -45;
		public int Max2 = 45;
		public int Min3 = -45;
		public int Max3 = 45;
		public int Number22 = 50;
		public int Number23 = 50;
		public int Number24 = 50;
		public int Number25 = 6;
		public int Number26 = 20;
		public int Number27 = 20;
		public int Number28 = 30;
		public int Number29 = 1;
		public int Number30 = 30;
		public int Number31 = 1;
		public int Number32 = 30;
		public int Number33 = 1;
		public int Number34 = 2;
		public int Number35 = 2;
		public int Number36 = 2;

		/// <summary>
		/// Being private, this constructor can only be called from within the class. Assigning
		/// through the indexer means a repeated key replaces the earlier axis instead of throwing.
		/// ExtraAxis is not added, so no name lookup reaches it.
		/// </summary>
		private CockpitControls() {
			Flaps.IsActive = true;
			axesByName["flaps"] = Flaps;
			axesByName["throttle1"] = Throttle1;
			axesByName["throttle2"] = Throttle2;
			axesByName["spoiler"] = Spoiler;
			axesByName["reverser1"] = Reverser1;
			axesByName["reverser2"] = Reverser2;
			axesByName["trimIndicator"] = TrimIndicator;
			axesByName["CLPitch"] = ControlLoadingPitch;
			axesByName["CLRoll"] = ControlLoadingRoll;
			axesByName["CLRudder"] = ControlLoadingRudder;

			ControlLoadingPitch.AddEntry(new FlightInstrument.PortLink(0, 0, "Center"));
			// Roll's centre entry passes an extra true argument that pitch's leaves out.
			ControlLoadingRoll.AddEntry(new FlightInstrument.PortLink(0, 0, "Center", true));
		}
	}

	internal class LeverGauge : UserControl {
		private FlightInstrument axis;
		private Pen trackPen;
		private Pen indicatorPen;
		private Pen markPen;
		private Font labelFont;

		/// <summary>
		/// The gauge holds the axis by reference, so it sees later changes made to that same
		/// FlightInstrument object.
		/// </summary>
		internal LeverGauge(FlightInstrument axis) {
			this.axis = axis;
			trackPen = new Pen(Color.Gray, 4f);
			indicatorPen = new Pen(Color.Red, 4f);
			markPen = new Pen(Color.Gray, 4f);
			labelFont = new Font("Tahoma", 9f);
			// Double buffering reduces flicker on repaint.
			this.DoubleBuffered = true;
			this.Height = 30;
			trackPen.EndCap = System.Drawing.Drawing2D.LineCap.Square;
		}
	}
}
