/*
 * Builds a BPCU panel with three selector options (Left, Right and IFE), each created with no
 * action. It also builds two overload fault messages, one Minor and one Major. Each message's
 * Raised and Cleared events flip the matching overload flag through its property setter, which
 * hands the value to a delegate from Module1.Invoke instead of writing the field. Update, option
 * index changes and Changed subscriptions are resolved the same way.
 */
using System.Collections.Generic;
using BeldaLor;
using ObdeTro;
using System.Windows.Forms;

namespace Aircraft_Systems
{
	class OverloadAlertPanel : EntityBinding
	{
		public List<OverloadAlertPanel.SelectorOption> Options;

		public OverloadAlertPanel(ElectricalContext v) : base("BPCU")
		{
			this.systems = v;
			this.Options = new List<SelectorOption>
			{
				new SelectorOption("Left", null),
				new SelectorOption("Right", null),
				new SelectorOption("IFE", null)
			};
			FaultMessage overload1 = new FaultMessage("Overload 1", (GlobalEntityId)null, new FaultCode(new short[]
			{
				24
			}), "Overload condition exists.", "Overload", "Minor", new AlertTag[0]);
			// Raised sets Overload1Active to true and Cleared sets it to false, so the flag tracks
			// the first message.
			overload1.Raised += new FaultMessage.AlertEventHandler(this.OnOverload1Raised);
			overload1.Cleared += new FaultMessage.AlertEventHandler(this.OnOverload1Cleared);
			// Built like the first message, but named "Overload 2" and given the level "Major".
			FaultMessage overload2 = new FaultMessage("Overload 2", (GlobalEntityId)null, new FaultCode(new short[]
			{
				24
			}), "Overload condition exists.", "Overload", "Major", new AlertTag[0]);
			overload2.Raised += new FaultMessage.AlertEventHandler(this.OnOverload2Raised);
			overload2.Cleared += new FaultMessage.AlertEventHandler(this.OnOverload2Cleared);
		}

		public override void Update(double v)
		{
			((SetValue)Module1.Invoke.Invoke(103))(this, v);
		}

		private void OnOverload1Raised()
		{
			this.Overload1Active = true;
		}

		private void OnOverload1Cleared()
		{
			this.Overload1Active = false;
		}

		private void OnOverload2Raised()
		{
			this.Overload2Active = true;
		}

		private void OnOverload2Cleared()
		{
			this.Overload2Active = false;
		}

		private ElectricalContext systems;

		private bool overload1Active;

		/// <summary>
		/// Reads return overload1Active directly, while writes are passed to a delegate instead of
		/// being stored here.
		/// </summary>
		private bool Overload1Active
		{
			get
			{
				return this.overload1Active;
			}
			set
			{
				((SetOverload1Active)Module1.Invoke.Invoke(101))(this, value);
			}
		}

		private bool overload2Active;

		/// <summary>
		/// Same split as Overload1Active: a direct read and a delegated write.
		/// </summary>
		private bool Overload2Active
		{
			get
			{
				return this.overload2Active;
			}
			set
			{
				((SetOverload2Active)Module1.Invoke.Invoke(102))(this, value);
			}
		}

		/// <summary>
		/// An option that exposes its title, a fixed Standard panel group and its selected index.
		/// Index changes and Changed subscriptions go through delegates.
		/// </summary>
		public class SelectorOption : IAircraftSource
		{
			private string title;

			private SelectorOption.OptionAction action;

			private SelectorOption.OptionChangedHandler changedHandlers;

			public SelectorOption(string v, SelectorOption.OptionAction w)
			{
				this.title = v;
				this.action = w;
				// selectedIndex starts at int.MinValue, and the constructor then requests index 0
				// through SetIndex.
				this.SetIndex(0);
			}

			public PanelGroup GetValueInfo()
			{
				return PanelGroup.Standard;
			}

			public string GetTitle()
			{
				return this.title;
			}

			/// <summary>
			/// Despite the name, returns the stored selected index.
			/// </summary>
			public int GetValueCount()
			{
				return this.selectedIndex;
			}

			internal void SetIndex(int v)
			{
				((SetIndexHandler)Module1.Invoke.Invoke(106))(this, v);
			}

			public event OptionChangedHandler Changed
			{
				add
				{
					((AddChangedHandler)Module1.Invoke.Invoke(104))(this, value);
				}
				remove
				{
					((RemoveChangedHandler)Module1.Invoke.Invoke(105))(this, value);
				}
			}

			private int selectedIndex = -2147483648;

			public delegate void OptionAction();

			public delegate void OptionChangedHandler();

			private delegate void AddChangedHandler(SelectorOption p0, OptionChangedHandler p1);

			private delegate void RemoveChangedHandler(SelectorOption p0, OptionChangedHandler p1);

			private delegate void SetIndexHandler(SelectorOption p0, int p1);
		}

		private delegate void SetOverload1Active(OverloadAlertPanel p0, bool p1);

		private delegate void SetOverload2Active(OverloadAlertPanel p0, bool p1);

		private delegate void SetValue(OverloadAlertPanel p0, double p1);
	}
}
