/*
 * Decodes a bit-flag integer into a speed multiplier and an address-valid flag, and holds
 * selection state. It nests MixerChannel, which pairs offset, gain and click settings with
 * optional Windows Forms text boxes. A static two-level dictionary keyed by string and int is
 * declared for controllers.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace AircraftSystems
{
    public class ThrottleController
    {
        /// <summary>
        /// address masks the low 16 bits (0xFFFF). speed2x (0x10000) and speed4x (0x20000) are the
        /// next two bits, so they do not overlap address.
        /// </summary>
        public enum SpeedMode
        {
            speedNormal = 0,
            address = 0b0000_1111_1111_1111_1111,
            speed2x = 0b0001_0000_0000_0000_0000,
            speed4x = 0b0010_0000_0000_0000_0000,
        }

        private bool addressValid;
        private bool addressSelect;
        private bool lastAddressSelect;
        private int position;
        private int speedMultiplier;

        public bool? ConfirmState;
        public int SelectedIndex;
        public bool IsSelected;

        public class MixerChannel
        {
            private ChannelTextBoxes textBoxes;

            public int Offset { get; set; }
            public int Gain { get; set; }
            public int Clicks { get; set; }
            public string Name { get; set; }


            /// <summary>
            /// Chains to the (clicks, gain) constructor first, so Gain and Clicks are already set
            /// when ChannelTextBoxes reads them.
            /// </summary>
            internal MixerChannel(string name, int clicks, int gain) : this(clicks, gain)
            {
                Name = name;

                textBoxes = new ChannelTextBoxes(this);
            }

            /// <summary>
            /// This constructor creates no text boxes and leaves Name null.
            /// </summary>
            internal MixerChannel(int clicks, int gain)
            {
                Offset = 0;
                Clicks = clicks;
                Gain = gain;
            }

            private class ChannelTextBoxes
            {
                private readonly MixerChannel owner;

                public TextBox GainTextBox;
                public TextBox ClicksTextBox;

                public MixerChannel Owner
                {
                    get => owner;
                }

                public ChannelTextBoxes(MixerChannel channel)
                {
                    owner = channel;

                    // The box names are prefixed with the channel name, and the initial Text comes
                    // from Gain and Clicks.
                    GainTextBox = new TextBox() { Name = "txtGain_" + channel.Name, Width = 50, Height = 10, Text = channel.Gain.ToString() };
                    ClicksTextBox = new TextBox() { Name = "txtClicks_" + channel.Name, Width = 50, Height = 10, Text = channel.Clicks.ToString() };
                }
            }
        }

        /// <summary>
        /// Unlike the flags constructor, where flags 0 gives addressValid true, this constructor
        /// leaves it false.
        /// </summary>
        internal ThrottleController()
        {
            speedMultiplier = 1;
            addressValid = false;
        }

        internal ThrottleController(int flags)
        {
            // speed2x is tested first, so 0x30000 gives 2, 0x20000 gives 4 and 0 gives 1.
            speedMultiplier =
                (flags & (int)SpeedMode.speed2x) != 0 ? 2 :
                (flags & (int)SpeedMode.speed4x) != 0 ? 4 :
                1;

            // Only bit 0 is tested, and it lies inside the address mask: 0x10000 gives true,
            // 0x10001 gives false.
            addressValid = (flags & 1) == 0;
        }



        /// <summary>
        /// Being static, this map is shared by every ThrottleController.
        /// </summary>
        private static Dictionary<string, Dictionary<int, ThrottleController>> instances = new Dictionary<string, Dictionary<int, ThrottleController>>();
    }
}
