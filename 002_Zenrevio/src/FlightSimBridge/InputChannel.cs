/*
 * Tracks encoder and button state per hardware device, keyed by serial number and encoder index in
 * a shared static registry. SendAddress masks an incoming address to find the channel, then
 * InvokeRemote records which of the two bits changed and marks the channel pending. GetPosition
 * later consumes that pending flag to produce a step. The nested GainChannel holds per-channel
 * gain and click settings, mirrors them in WinForms text boxes, and saves positions to or restores
 * them from XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using System.Xml.Linq;
using ObdeTro;

namespace FlightSimBridge
{

	public class InputChannel
	{
		public class GainChannel
		{
			string label;
			int clicks;
			int position;
			int gain;
			GainTextBoxes textBoxes;

			public int Position
			{
				get { return position; }
				set { position = value; }
			}

			public int Gain
			{
				get { return gain; }
				set { gain = value; }
			}


			public int Clicks
			{
				get { return clicks; }
				set { clicks = value; }
			}

			public string Label
			{
				get { return label; }
				set { label = value; }
			}

			internal GainChannel(string s,
				int clicks,
				int gain) : this(clicks, gain)
			{
				Label = s;
				textBoxes = new GainTextBoxes(this);
			}



			/// <summary>
			/// The unlabeled constructor creates no text boxes, so ApplyToControls skips such
			/// channels and Refresh leaves their values unchanged.
			/// </summary>
			internal GainChannel(int clicks, int gain)
			{
				Position = 0;
				Clicks = clicks;
				Gain = gain;

			}




			class GainTextBoxes
			{
				readonly GainChannel channel;

				public TextBox GainTextBox;
				public TextBox ClicksTextBox;
				public GainChannel Channel => channel;

				public GainTextBoxes(GainChannel v)
				{
					channel = v;

					GainTextBox = new TextBox
					{
						Name = "txtGain_" + v.Label,
						Width = 50,
						Height = 10,
						Text =  v.Gain.ToString()
					};
					ClicksTextBox = new TextBox
					{
						Name = "txtClicks_" + v.Label,
						Width = 50,
						Height = 10,
						Text = v.Clicks.ToString()
					};
				}
			}




			public static void ApplyToControls(Control parent,
				GainChannel[] fns)
			{
				if (parent == null) throw new ArgumentNullException(nameof(parent));

				foreach (var fn in fns)
				{
					var fnControls = fn.textBoxes;
					if (fnControls == null) continue;

					GalbeRiaBoeingGlareShield.AddControl(parent.Controls, fnControls.GainTextBox);
					GalbeRiaBoeingGlareShield.AddControl(parent.Controls, fnControls.ClicksTextBox);
				}
			}


			public void Refresh()
			{
				if (textBoxes?.GainTextBox != null)
				{
					int baseValue;
					// A bad gain aborts before the clicks box is read, so neither value changes.
					if (!int.TryParse(textBoxes.GainTextBox.Text, out baseValue))
					{
						MessageBox.Show("Invalid gain value: \"" + textBoxes.GainTextBox.Text + "\"", "Parameter Error");
						return;
					}

					Gain = baseValue;
				}

				if (textBoxes?.ClicksTextBox != null)
				{
					int ticks;
					if (!int.TryParse(textBoxes.ClicksTextBox.Text, out ticks))
					{
						MessageBox.Show("Invalid clicks value: \"" + textBoxes.ClicksTextBox.Text + "\"", "Parameter Error");
						return;
					}

					Clicks = ticks;
				}
			}

			public static void SaveAll(GainChannel[] fns)
			{
				foreach (var r in fns)
					r.Refresh();
			}

			public static void LoadAll(GainChannel[] fns)
			{
				if (fns == null) throw new ArgumentNullException(nameof(fns));

				foreach (var fn in fns)
				{
					fn.Position = 0;
				}
			}




			public static void WriteXml(GainChannel[] fns, XElement root)
			{
				if (fns == null) throw new ArgumentNullException(nameof(fns));

				// Load saved params
				foreach (var fn in fns)
				{
					XElement pElem = root.Elements("param").FirstOrDefault(e => (string)e.Attribute("name") == fn.Label);
					if (pElem == null)
						continue;

					// Channels without a matching param element keep their current position; a
					// param with no value attribute resets it to 0.
					fn.Position = (int?)pElem.Attribute("value") ?? 0;

				}

			}

			public static XElement ToXml(GainChannel[] fns)
			{
				if (fns == null) throw new ArgumentNullException(nameof(fns));

				return new XElement("fns",
					from param in fns
					select new XElement("param",
						new XAttribute("name", param.Label),
						new XAttribute("value", param.Position)));
			}
		}

		public enum SpeedMode
		{
			speedNormal = 0,
			/// <summary>
			/// The low 16 bits carry the encoder address; the bits above select 2x or 4x speed.
			/// </summary>
			address = 0x0000ffff,
			speed2x = 0x00010000,
			speed4x = 0x00020000,
		}

		/// <summary>
		/// Maps serial number to encoder index to channel, guarded by locking the dictionary itself
		/// in Create.
		/// </summary>
		static Dictionary<string, Dictionary<int, InputChannel>> channels =
			new Dictionary<string, Dictionary<int, InputChannel>>();

		public Boolean? StateOverride = null;

		bool phase = false;
		bool pending = false;
		bool halfStep = false;

		int speed = 1;

		int storedValue = 0;

		public int Level = 0;
		public bool IsPressed;


		// Encoder speed setters
		internal InputChannel() { }

		internal InputChannel(int address)
		{
			speed =
				((address & ((int)SpeedMode.speed2x)) != 0 ? 2
				: (address & ((int)SpeedMode.speed4x)) != 0 ? 4
				: 1);

			phase = ((address & 1) == 0);
		}


		// Encoder control
		internal static InputChannel Create(string serialNumber, int encoder)
		{
			lock (channels)
			{
				Dictionary<int, InputChannel> encoders;
				if (!channels.TryGetValue(serialNumber, out encoders))
				{
					encoders = new Dictionary<int, InputChannel>();
					channels[serialNumber] = encoders;
				}

				InputChannel result;
				if (!encoders.TryGetValue(encoder, out result))
				{
					// Entries made here use the parameterless constructor, so speed stays 1 and
					// phase starts false.
					result = new InputChannel();
					encoders[encoder] = result;
				}

				return result;

			}
		}

		internal static void InvokeRemote(string serialNumber, int encoder, bool value)
		{
			var ec = Create(serialNumber, encoder);
			ec.InvokeRemote(encoder, value);
		}

		internal void InvokeRemote(int encoder, bool value)
		{
			IsPressed = value;
			phase = !phase;
			int address = encoder + (phase ? 1 : 0);

			// Example: encoder 4 with phase flipping to true gives address 5, bit 1; a press sets
			// Level bit value 2, and a release clears it.
			int bit = address & 1;

			if (value)
				Level |= 1 << bit;
			else
				Level &= ~(1 << bit);


			pending = true;
			halfStep = true;
		}





		internal int GetPosition()
		{
			if (!pending)
				return 0;

			pending = false;

			// At speed 1 every pending event counts as one step. Otherwise halfStep is flipped;
			// since InvokeRemote leaves it true, the first read after an event returns 0.
			if (speed < 2)
				return 1;

			return (halfStep = !halfStep) ? 1 : 0;
		}

		public static InputChannel FromIndex(int hardwareAddress)
		{
			// Only the low 16 bits are used, e.g. 0x00010005 looks up encoder 5, dropping the
			// speed flags.
			return Create(GalbeRiaBoeingGlareShield.GetSerialNumber((hardwareAddress & (int)(SpeedMode.address))),
				hardwareAddress & (int)(SpeedMode.address));
		}

		internal static void SendAddress(CyvoTor.HardwareAddress hardwareAddress, bool connect = false)
		{
			try
			{
				var result = FromIndex(hardwareAddress.Address);
				// The pressed state is inverted unless connecting, then inverted again when the
				// OddAfterDecimation bit is set.
				result.InvokeRemote(hardwareAddress.Address,
					(!connect) ^ ((hardwareAddress.Address & (int)CyvoTor.HardwareAddressMask.OddAfterDecimation) != 0));
			}
			catch (CommunicationObjectFaultedException ex)
			{
				throw new CyvoTor.Exceptions.DisconnectedException(
					"The connection with Zenrevio was lost. Please ensure Zenrevio is running and reconnect.", ex);
			}
		}


	}
}
