/*
 * A per-cycle driver for the callouts. Each processState call returns early if LoadDrive is false.
 * Holding sysTest for about five seconds in normal mode starts the voice test. While release lies
 * ahead, nothing else runs. Otherwise every item passing GenerateAssistant is unblocked,
 * ReplaceDevice picks one, and it plays, with release set from its EditRegistry. ReplaceActivity
 * and FindTreeNode expose the warning state to other code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyvoTor;
using ObdeTro;

namespace ZenreVio
{
	internal sealed class StubSet : Element
	{
		private PathTree aircraft;
		private GPWC gpwc;
		private List<MenuEventArgs> items;
		private List<MenuEventArgs> longTest;
		/// <summary>
		/// Holds the time before which processState plays nothing further after a callout. MinValue
		/// means there is no pause.
		/// </summary>
		private DateTime release;
		private MenuEventArgs pullUp;
		private MenuEventArgs tooLowTerrain;
		private MenuEventArgs dontSink;
		private MenuEventArgs tooLowGear;
		private MenuEventArgs tooLowFlap;
		private MenuEventArgs sinkRate;
		private MenuEventArgs windshear;
		private MenuEventArgs airspeedLow;
		private ISwitch terrainInhibit;
		private ISwitch flapInhibit;
		private ISwitch gearInhibit;
		private ISwitch sysTest;
		private OpmodeEnum operationMode;
		private DateTime sysTestPushed;
		/// <summary>
		/// Points at the next entry in longTest to try during the voice test, and is kept across
		/// calls.
		/// </summary>
		private int vocTestPointer;
		private Element power;
		private BitmapResolver[] TCASRa;
		private EditorTable[] WXItems;

		public bool terrainInhibitActive
		{
			get { return this.terrainInhibit.getState() == 1; }
		}

		internal void SaveServer()
		{
			this.sysTestPushed = DateTime.MinValue;
			this.operationMode = OpmodeEnum.VocTest;
			this.vocTestPointer = 0;
		}

		/// <summary>
		/// pullUp counts on the ground and during the voice test through AttachRegistry. The other
		/// five are asked only when airborne, through IncreaseQueue directly, so they report true
		/// even while blocked after playing.
		/// </summary>
		public bool ReplaceActivity()
		{
			if (this.pullUp.AttachRegistry())
				return true;
			else if (aircraft.onGround)
				return false;
			return this.tooLowTerrain.IncreaseQueue() || this.dontSink.IncreaseQueue() || this.tooLowGear.IncreaseQueue() || this.tooLowFlap.IncreaseQueue() || this.sinkRate.IncreaseQueue();
		}

		public bool FindTreeNode()
		{
			return this.windshear.AttachRegistry();
		}

		/// <summary>
		/// In voice test mode, this clears activePath everywhere and then advances vocTestPointer
		/// to the next enabled entry, so each call plays one. When the entries run out it returns
		/// to Normal with null. On the ground, only items with CopyImage true stay unblocked. The
		/// lowest propStoreLength wins, and ties keep list order because OrderBy is stable.
		/// </summary>
		internal MenuEventArgs ReplaceDevice()
		{
			if (this.operationMode == OpmodeEnum.VocTest)
			{
				using (IEnumerator<MenuEventArgs> seq = this.longTest.GetEnumerator())
					while (seq.MoveNext())
						seq.Current.activePath = false;
				while (this.vocTestPointer < this.longTest.Count())
				{
					MenuEventArgs el = this.longTest[this.vocTestPointer++];
					if (el.ViewResource)
					{
						el.activePath = true;
						return el;
					}
				}
				this.operationMode = OpmodeEnum.Normal;
				return null;
			}
			else if (PathTree.EditClient.onGround)
			{
				items.ForEach(k =>
                {
                    if (!k.CopyImage())
                        k.QuoteImage();
                });
				return items
					.Where(k =>
                    {
                        if (!k.keywordsMap && k.CopyImage() && k.ViewResource)
                            return k.IncreaseQueue();
                        return false;
                    })
					.OrderBy(k =>k.propStoreLength)
					.FirstOrDefault();
			}
			else return items
				.Where(k => {
                    if (!k.keywordsMap && k.ViewResource)
                        return k.IncreaseQueue();
                    return false;
                })
				.OrderBy(k =>k.propStoreLength)
				.FirstOrDefault();
		}

		public override void processState()
		{
			if (!aircraft.LoadDrive())
				return;
			if (QueueEditor.DisableDisk(this.sysTestPushed, DateTime.MinValue))
			{
				DateTime now = DateTime.Now;
				// Math.Round uses banker's rounding, so 4.5 s rounds to 4 and 4.51 s to 5.
				// SaveServer sets sysTestPushed back to MinValue, so a held switch does not
				// restart the test.
				if ((int)Math.Round((double)now.Subtract(this.sysTestPushed).TotalSeconds) >= 5 && this.operationMode == OpmodeEnum.Normal)
					this.SaveServer();
			}

			if (QueueEditor.DisableDisk(this.release, DateTime.MinValue))
			{
				DateTime now = DateTime.Now;
				if (now.Subtract(this.release).TotalSeconds < 0)
					return;
			}
			// Reaching here means any pause has ended.
			this.release = DateTime.MinValue;

			// This unblock step must precede ReplaceDevice, which only considers items whose
			// keywordsMap is false.
			using (IEnumerator<MenuEventArgs> seq = this.items.Where(k => k.GenerateAssistant()).GetEnumerator())
				while (seq.MoveNext())
					seq.Current.keywordsMap = false;
			MenuEventArgs act = this.ReplaceDevice();
			if (act != null)
			{
				act.HideNetwork();
				DateTime now = DateTime.Now;
				this.release = now.AddSeconds((double)act.EditRegistry());
			}
		}

		/// <summary>
		/// A state of 1 records the press time, and any other state clears it. An unchanged state
		/// is ignored, so repeated 1s do not reset the timer.
		/// </summary>
		private void SysTestStateChanged(int oldState, int newState)
		{
			if (oldState == newState)
				return;
			if (newState == 1)
				this.sysTestPushed = DateTime.Now;
			else
				this.sysTestPushed = DateTime.MinValue;
		}

		private enum OpmodeEnum
		{
			Normal,
			VocTest
		};
	}
}
