/*
 * Holds playback speed state decoded from a flag word, plus a nested GainSetting that keeps
 * offset, gain, clicks and label and can own two WinForms text boxes seeded from those values. A
 * static registry keyed by string, then int, can hold instances per key pair. The flag constructor
 * reads bits 16 and 17 for the speed factor and bit 0 for enablement.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZenreVio.Simulation
{
    public class PlaybackSpeedControl
    {
        private bool disabled;
        private bool changed;
        private bool lastActive;
        private int lastValue;
        private static Dictionary<string, Dictionary<int, PlaybackSpeedControl>> registry = new Dictionary<string, Dictionary<int, PlaybackSpeedControl>>();
        public class GainSetting
        {
            private int offset;
            private int gain;
            private int clicks;
            private string label;
            private GainTextBoxes textBoxes;

            public int Offset
            {
                get { return offset; }
                set { offset = value; }
            }
            public int Gain
            {
                get => gain;
                set => gain = value;
            }
            public int Clicks
            {
                get => clicks;
                set => clicks = value;
            }
            public string Label
            {
                get => label;
                set => label = value;
            }
            /// <summary>
            /// This chains to the two-int constructor first, so Clicks and Gain are set before the
            /// text boxes read them; addr becomes Clicks and speed becomes Gain.
            /// </summary>
            internal GainSetting(string id, int addr, int speed) : this(addr, speed)
            {
                Label = id;
                // The boxes are built after Label is assigned because their control names include
                // it; settings made with the unlabelled constructor get no boxes.
                textBoxes = new GainTextBoxes(this);
            }

            internal GainSetting(int addr, int speed)
            {
                Offset = 0;
                Clicks = addr;
                Gain = speed;
            }

            class GainTextBoxes
            {
                private readonly GainSetting setting;
                public TextBox GainBox;
                public TextBox ClicksBox;
                public GainSetting Setting { get => setting; }

                public GainTextBoxes(GainSetting owner)
                {
                    setting = owner;

                    // The box text is a one-time snapshot of Gain; later changes to Gain do not
                    // update it.
                    GainBox = new TextBox() { Name = "txtGain_" + owner.Label, Width = 50, Height = 10, Text = owner.Gain.ToString() };
                    ClicksBox = new TextBox() { Name = "txtClicks_" + owner.Label, Width = 50, Height = 10, Text = owner.Clicks.ToString() };
                }
            }
        }

        public enum PlaybackSpeed
        {
            speedNormal = 0,
            /// <summary>
            /// 0xFFFF spans the low 16 bits; the two speed values are single bits just above it.
            /// </summary>
            address = 0xFFFF,
            speed2x = 0x10000,
            speed4x = 0x20000
        }

        private int speedFactor;
        public System.Nullable<bool> Enabled;
        public int ClickCount;
        public bool IsActive;

        internal PlaybackSpeedControl()
        {
            // By default the factor is 1 and the control is enabled.
            speedFactor = 1;
            disabled = false;
        }

        internal PlaybackSpeedControl(int flags)
        {
            // Bit 16 is tested first, so 0x30001 gives factor 2, 0x20000 gives 4 and 0x1 gives 1.
            speedFactor = ((flags & 65536) != 0) ? (int)0x02 : ((flags & 0x20000) != 0) ? (int)0x04 : (int)0x01;
            // Enablement depends only on bit 0, so 0x20000 yields factor 4 but disabled.
            disabled = ((flags & 1) == 0);
            
        }
    }
}
