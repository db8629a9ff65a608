/*
 * Maps an alarm state to the colours and two-line caption for a static overlay form. SetState(int)
 * casts an integer to AlarmState and hands it to the AlarmState overload. The static table gives
 * each state its style, and the current state is exposed read-only through CurrentState.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

public partial class PanelController2
{
    /// <summary>
    /// Declared order fixes the integer values: Disabled 0, Armed 1, Triggered 2.
    /// </summary>
    public enum AlarmState
    {
        Disabled,
        Armed,
        Triggered
    }

    private struct StateStyle
    {
        internal Color ForeColor;

        internal Color BackColor;

        internal string Text;
    }

    /// <summary>
    /// Disabled shows no text; Armed shares its white-on-black colours; only Triggered switches to
    /// red on white.
    /// </summary>
    private static readonly Dictionary<AlarmState, StateStyle> StateStyles = new Dictionary<AlarmState, StateStyle>
    {
        {
            AlarmState.Disabled,
            new StateStyle
            {
                ForeColor = Color.White,
                BackColor = Color.Black,
                Text = ""
            }
        },
        {
            AlarmState.Armed,
            new StateStyle
            {
                ForeColor = Color.White,
                BackColor = Color.Black,
                Text = "QTG TRANSPORT DELAY\nArmed"
            }
        },
        {
            AlarmState.Triggered,
            new StateStyle
            {
                ForeColor = Color.Red,
                BackColor = Color.White,
                Text = "QTG TRANSPORT DELAY\nTriggered"
            }
        }
    };

    private static Form overlayForm;

    /// <summary>
    /// As a static enum field, this starts at its default, Disabled.
    /// </summary>
    private static AlarmState currentState;

    public PanelController2()
    {
    }

    public static void SetState(int state)
    {
        // The cast keeps any integer, so 2 becomes Triggered and 7 passes through unnamed.
        SetState((AlarmState)state);
    }

    internal static AlarmState CurrentState
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return currentState;
        }
    }
}
