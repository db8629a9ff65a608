/*
 * Presents a gate as a checkbox with a bold state label and pushes its open/closed state as a
 * string command. Refresh flips the stored state, and Apply sends it and then fires StateChanged,
 * so the control built by GetControl updates its checkbox text, enabled state and label colour.
 * The query delegate decides whether the gate may be toggled. Without one, the gate counts as
 * manual-only and shows ON/OFF instead of OPEN/CLOSED.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CyvoTor;
using BeldaLor;
using IOHardware;
using AlteLin;

public class GateElement : DeviceElement
{
    /// <summary>
    /// Explicit accessors keep subscribers in stateChangedHandler, which GetControl and SendState
    /// use directly.
    /// </summary>
    public event GateChangedHandler StateChanged
    {
        add {
            this.stateChangedHandler += value;
        }
        remove {
            this.stateChangedHandler -= value;
        }
    }

	private bool isOn = false;

	/// <summary>
	/// When null the gate is manual-only; otherwise its result decides whether the checkbox is
	/// enabled.
	/// </summary>
	protected GateElement.GateStateQuery stateQuery;

	private GateElement.GateChangedHandler stateChangedHandler;

	private GateElement.GateChangedHandler controlHandler;

	private Color activeColor;

	private Label stateLabel;

	/// <summary>The Galberia IO core the state goes to, and the command it goes under; nothing sets them here.</summary>
	private IGalberiaCore _core;
	public string CommandName;

	public GateElement(string funcName, ElementCategory config, GlobalEntityId monitoredEntityId, GateElement.GateStateQuery controlFunc) : base(funcName, config, monitoredEntityId)
	{
		this.stateQuery = controlFunc;
	}

	public static GateElement FindById(GlobalEntityId id)
	{
		// Gives null when the element found is not a GateElement, because of the as cast.
		return DeviceElement.FindById(id) as GateElement;
	}

	public override Control GetControl()
	{
		var cb = new CheckBox();

		stateLabel = new Label();
		stateLabel.Text = "-";
		stateLabel.ForeColor = Color.DarkGray;
		stateLabel.AutoSize = true;
		stateLabel.Anchor = AnchorStyles.None;
		stateLabel.Font = new Font(stateLabel.Font, FontStyle.Bold);

		// Drop the previous control's handler before adding the new one, so repeated GetControl
		// calls leave only the latest checkbox subscribed.
		this.stateChangedHandler -= this.controlHandler;
		this.controlHandler = delegate
		{
			var isManualOnly = this.stateQuery == null;
			cb.Visible = true;
			cb.Checked = this.isOn;
			cb.Enabled = isManualOnly || this.stateQuery();
			cb.Text = (cb.Checked ? (isManualOnly ? "ON" : "OPEN") : (isManualOnly ? "OFF" : "CLOSED"));
			this.stateLabel.Visible = true;
			this.stateLabel.ForeColor = (this.isOn ? Color.Black : Color.DarkGray);
		};
		this.stateChangedHandler += this.controlHandler;
		// Run once so the new checkbox and label show the current state at once.
		this.controlHandler();
		
		var panel = cb.WrapInPanel();
		panel.Padding = new Padding(0, 0, 13, 0);

		// The panel is refilled with just the checkbox and label. The checkbox starts hidden, and
		// the handler makes it visible again on the next state change.
		panel.Controls.Clear();
		panel.Controls.Add(cb);
		panel.Controls.Add(this.stateLabel);

		cb.Visible = false;

		return panel;
	}

	private void SendState()
	{
		try
		{
			if (this._core != null)
			{
				// Sends OPEN or CLOSED from isOn, skipped when no core is set; subscribers are
				// notified either way.
				this._core.SendCommand(new GalberiaStringCommandDefinition(this.CommandName, this.isOn ? "OPEN" : "CLOSED"));
			}
			this.stateChangedHandler();
		}
		catch (Exception ex)
		{
			// Any failure in sending or in a subscriber is shown to the user instead of
			// propagating.
			MessageBox.Show(ex.Message);
		}
	}

	public override IOElementType GetElementType()
	{
		return IOElementType.GATE;
	}

	public bool IsOn()
	{
		return this.isOn;
	}

	public override OutputCategory CreateSnapshot()
	{
		return OutputCategory.Gates;
	}

	public override void Refresh()
	{
		// Only flips the stored state; nothing is sent until Apply.
		this.isOn = !this.isOn;
	}

	public override void Apply()
	{
		this.SendState();
	}

	public override IEnumerable<string> GetLabels()
	{
		if (this.CommandName != null)
		{
			yield return this.CommandName;
		}
		yield break;
	}

	public delegate bool GateStateQuery();

	public delegate void GateChangedHandler();
}
