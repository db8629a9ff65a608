/*
 * Models radio-unit elements that answer labelled data requests with a value and a Zentenor429
 * flag. RadioUnitElement holds the radio, its power source and a test timer shared by all labels
 * of one unit. Each subclass's SavePackage first checks DetachWindow and returns NaN with NCD when
 * it fails. Otherwise it either plays a timed sequence of fixed test values or reads a live value
 * from PathTree.EditClient for the captain's or the other radio. Once the last test step has
 * elapsed, the next request calls DetachMethod and falls through to live data; each constructor
 * registers one Failure.
 */
using System;
using BeldaLor;
using CyvoTor;

namespace ZenreVio
{
	class RadioUnitElement : Element
	{
		private bool _testMode;

		/// <summary>
		/// DateTime.MinValue means no test is timed; the testMode setter and every test sequence
		/// rely on this sentinel.
		/// </summary>
		protected DateTime testStarted = DateTime.MinValue;
		private Element powerSource;
		protected QueueConverter radio;

		internal RadioUnitElement(QueueConverter radioUnit, Element power)
		{
			radio = radioUnit;
			powerSource = power;
		}

		internal bool testMode
		{
			get => _testMode;
			set
			{
				// A test only starts when the unit is usable, the aircraft is on the ground, the
				// value is true and no test is already timed; setting false, or true during a
				// test, changes nothing, so DetachMethod is the only way to end one.
				if (DetachWindow() && PathTree.EditClient.landingGear.pseu.onGround && value && testStarted == DateTime.MinValue)
				{
					testStarted = DateTime.Now;
					_testMode = true;
				}
			}
		}

		/// <summary>
		/// True while the power source is active and the element has not failed; every data path
		/// checks this before anything else.
		/// </summary>
		protected bool DetachWindow()   
		{
			return powerSource.isActive() && !failed;
		}

		/// <summary>
		/// Clears the flag and restores the MinValue sentinel so testMode can be armed again.
		/// </summary>
		internal void DetachMethod()
		{
			_testMode = false;
			testStarted = DateTime.MinValue;
		}
	}

	sealed class LineSite : RadioUnitElement
	{
		internal LineSite(QueueConverter radioUnit, Element power):base(radioUnit, power)
		{
			// The Failure's text and number depend on whether this is the captain's radio (1) or
			// not (2).
			addFailure(new Failure(DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(50155), radioUnit.id == RadioIDEnum.RADIO_CAPTAIN ? 1 : 2), null, new ATA(new short[] { 34, 31 }), NetworkConverter.AttachTemplate(7751), NetworkConverter.AttachTemplate(50182), (radioUnit.id == RadioIDEnum.RADIO_CAPTAIN ? 1 : 2).ToString()));
		}

		/// <summary>
		/// Returns the 228 and 229 values in that order; during a test both follow the same timer,
		/// for example -1 and -1 in the first three seconds. When the unit is unusable it ends any
		/// test and returns two NaNs.
		/// </summary>
		internal double[] CloneAssistant()
		{
			if (DetachWindow())
			{
				var iS = new double[2];
				iS[0] = SavePackage(Zentenor429.DataLabelsEnum.ILS_FREQ_228).Value;
				iS[1] = SavePackage(Zentenor429.DataLabelsEnum.MLS_CHANNEL_229).Value;
				return iS;
			}
			else
			{
				DetachMethod();
				var iS = new double[2];
				iS[0] = double.NaN;
				iS[1] = double.NaN;
				return iS;
			}
		}

		/// <summary>
		/// Both labels read the one testStarted. With a test begun at t = 0 s, a request at t = 2 s
		/// gets -1 with FW, at t = 4 s gets 1 with FW, and the first request at or after t = 6 s
		/// ends the test and returns live data.
		/// </summary>
		internal Zentenor429.DataStruct SavePackage(Zentenor429.DataLabelsEnum label)
		{
			var plane = PathTree.EditClient;

			if (DetachWindow())
			{
				switch (label)
				{
					case Zentenor429.DataLabelsEnum.ILS_FREQ_228:
						if (testMode)
						{
							if (DateTime.Now < testStarted.AddSeconds(3)) return new Zentenor429.DataStruct(-1, Zentenor429.DataFlags.FW);
							if (DateTime.Now >= testStarted.AddSeconds(3))
								if (DateTime.Now < testStarted.AddSeconds(6)) return new Zentenor429.DataStruct(1, Zentenor429.DataFlags.FW);
							if (DateTime.Now >= testStarted.AddSeconds(6)) DetachMethod();
						}
						// Index 0 selects the captain's radio, 1 any other; the flag is NO only
						// for a real number while radio.isILSfreq is set, FT otherwise.
						double freq = plane.AttachPlugin(radio.id == RadioIDEnum.RADIO_CAPTAIN ? 0 : 1);
						return new Zentenor429.DataStruct(freq, double.IsNaN(freq) == false && radio.isILSfreq ? Zentenor429.DataFlags.NO : Zentenor429.DataFlags.FT);
					case Zentenor429.DataLabelsEnum.MLS_CHANNEL_229:
						if (testMode)
						{
							if (DateTime.Now < testStarted.AddSeconds(3)) return new Zentenor429.DataStruct(-1, Zentenor429.DataFlags.FW);
							if (DateTime.Now >= testStarted.AddSeconds(3))
								if (DateTime.Now < testStarted.AddSeconds(6)) return new Zentenor429.DataStruct(1, Zentenor429.DataFlags.FW);
							if (DateTime.Now >= testStarted.AddSeconds(6)) DetachMethod();
						}
						// Same radio selection and flag rule as label 228, but the value comes
						// from UpdateActivator.
						double chan = plane.UpdateActivator(radio.id == RadioIDEnum.RADIO_CAPTAIN ? 0 : 1);
						return new Zentenor429.DataStruct(chan, double.IsNaN(chan) == false && radio.isILSfreq ? Zentenor429.DataFlags.NO : Zentenor429.DataFlags.FT);
					default:
						// Unhandled labels get NaN with NCD and leave any test running.
						return new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NCD);
				}
			}
			// Reached only when the unit is unusable, so a power loss or failure also ends a test.
			DetachMethod();
			return new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NCD);
		}
	}

	sealed class ToolbarInfo : RadioUnitElement
	{
		internal bool hasMarker;

		internal ToolbarInfo(QueueConverter radioUnit, bool marker, Element power):base(radioUnit, power)
		{
			hasMarker = marker;
			addFailure(new Failure(DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(50207), radioUnit.id == RadioIDEnum.RADIO_CAPTAIN ? 1 : 2), null, new ATA(new short[] { 34, 51 }), NetworkConverter.AttachTemplate(7751), NetworkConverter.AttachTemplate(50234), (radioUnit.id == RadioIDEnum.RADIO_CAPTAIN ? 1 : 2).ToString()));
		}

		internal string activeFreq => radio.activeString;

		/// <summary>
		/// Tests here run in three two-second steps. STATUS gives 1, 2 and 3 with FW. Labels 214
		/// and 216 give NaN with NCD, then NaN with FT, then 0 or 135 with FW. A request for 216 at
		/// t = 5 s therefore returns 135 with FW.
		/// </summary>
		internal Zentenor429.DataStruct SavePackage(Zentenor429.DataLabelsEnum label)
		{
			var plane = PathTree.EditClient;
			if (DetachWindow())
			{
				switch (label)
				{
					case Zentenor429.DataLabelsEnum.STATUS:
						if (testMode)
						{
							if (DateTime.Now < testStarted.AddSeconds(2)) return new Zentenor429.DataStruct(1, Zentenor429.DataFlags.FW);
							if (DateTime.Now >= testStarted.AddSeconds(2))
								if (DateTime.Now < testStarted.AddSeconds(4)) return new Zentenor429.DataStruct(2, Zentenor429.DataFlags.FW);
							if (DateTime.Now >= testStarted.AddSeconds(4))
								if (DateTime.Now < testStarted.AddSeconds(6)) return new Zentenor429.DataStruct(3, Zentenor429.DataFlags.FW);
							if (DateTime.Now >= testStarted.AddSeconds(6)) DetachMethod();
						}
						int dep = plane.UpdateDeployment();
						// A deployment value of 0 is flagged FT; any other value is flagged NO.
						return new Zentenor429.DataStruct(dep, dep == 0 ? Zentenor429.DataFlags.FT : Zentenor429.DataFlags.NO);
					case Zentenor429.DataLabelsEnum.DMEATC_FREQ_214:
						if (testMode)
						{
							if (DateTime.Now < testStarted.AddSeconds(2)) return new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NCD);
							if (DateTime.Now >= testStarted.AddSeconds(2))
								if (DateTime.Now < testStarted.AddSeconds(4)) return new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.FT);
							if (DateTime.Now >= testStarted.AddSeconds(4))
								if (DateTime.Now < testStarted.AddSeconds(6)) return new Zentenor429.DataStruct(0, Zentenor429.DataFlags.FW);
							if (DateTime.Now >= testStarted.AddSeconds(6)) DetachMethod();
						}
						// While the radio holds an ILS frequency, label 214 returns NaN with FT
						// without reading the frequency.
						if (radio.isILSfreq) return new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.FT);
						double freq = plane.AttachPlugin(radio.id == RadioIDEnum.RADIO_CAPTAIN ? 0 : 1);
						return new Zentenor429.DataStruct(freq, double.IsNaN(freq) == false && radio.isILSfreq == false ? Zentenor429.DataFlags.NO : Zentenor429.DataFlags.FT);
					case Zentenor429.DataLabelsEnum.VOR_FREQ_216:
						if (testMode)
						{
							if (DateTime.Now < testStarted.AddSeconds(2)) return new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NCD);
							if (DateTime.Now >= testStarted.AddSeconds(2))
								if (DateTime.Now < testStarted.AddSeconds(4)) return new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.FT);
							if (DateTime.Now >= testStarted.AddSeconds(4))
								if (DateTime.Now < testStarted.AddSeconds(6)) return new Zentenor429.DataStruct(135, Zentenor429.DataFlags.FW);
							if (DateTime.Now >= testStarted.AddSeconds(6)) DetachMethod();
						}
						// Index 0 for the captain's radio, 1 otherwise; a NaN course is flagged
						// FT.
						double course = plane.NavigateContext(radio.id == RadioIDEnum.RADIO_CAPTAIN ? 0 : 1);
						return new Zentenor429.DataStruct(course, double.IsNaN(course) ? Zentenor429.DataFlags.FT : Zentenor429.DataFlags.NO);
					default:
						return new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NCD);
				}
			}
			DetachMethod();
			return new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NCD);
		}

		/// <summary>
		/// With readStatus false it returns 4 while a test is timed and 0 otherwise; this path
		/// never ends a test, so it keeps returning 4 until a SavePackage request past six seconds
		/// calls DetachMethod. With true it returns STATUS as an int: 1, 2 or 3 during a test, then
		/// the deployment value. An unusable unit ends the test and returns 0.
		/// </summary>
		internal int Print(bool readStatus = false)
		{
			if (DetachWindow())
			{
				if (readStatus == false) return testMode ? 4 : 0;
				return (int)SavePackage(Zentenor429.DataLabelsEnum.STATUS).Value;
			}
			DetachMethod();
			return 0;
		}
	}

	sealed class DockingPaneCollection : RadioUnitElement
	{
		internal DockingPaneCollection(QueueConverter radioUnit, Element power):base(radioUnit, power)
		{
			addFailure(new Failure(DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(50259), radioUnit.id == RadioIDEnum.RADIO_CAPTAIN ? 1 : 2), null, new ATA(new short[] { 34, 55 }), NetworkConverter.AttachTemplate(7751), NetworkConverter.AttachTemplate(50286), (radioUnit.id == RadioIDEnum.RADIO_CAPTAIN ? 1 : 2).ToString()));
		}

		/// <summary>
		/// Serves only label 234. Its test gives 0 with NCD for two seconds and 1 with FT until
		/// four seconds, then ends. After that it reads SearchView at index 0 for the captain's
		/// radio or 1 otherwise, flagging NaN as FT.
		/// </summary>
		internal Zentenor429.DataStruct SavePackage(Zentenor429.DataLabelsEnum label)
		{
			var plane = PathTree.EditClient;

			if (DetachWindow())
			{
				if (label == Zentenor429.DataLabelsEnum.PASS_OXYGEN_EICAS_AVAIL_234)
				{
					if (testMode)
					{
						if (DateTime.Now < testStarted.AddSeconds(2)) return new Zentenor429.DataStruct(0, Zentenor429.DataFlags.NCD);
						if (DateTime.Now >= testStarted.AddSeconds(2))
							if (DateTime.Now < testStarted.AddSeconds(4)) return new Zentenor429.DataStruct(1, Zentenor429.DataFlags.FT);
						if (DateTime.Now >= testStarted.AddSeconds(4)) DetachMethod();
					}
					double distance = plane.SearchView(radio.id == RadioIDEnum.RADIO_CAPTAIN ? 0 : 1);
					return new Zentenor429.DataStruct(distance, double.IsNaN(distance) ? Zentenor429.DataFlags.FT : Zentenor429.DataFlags.NO);
				}
				return new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NCD);
			}
			DetachMethod();
			return new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NCD);
		}
	}

	sealed class SolutionInvoker : RadioUnitElement
	{
		internal SolutionInvoker(QueueConverter radioUnit, Element power):base(radioUnit, power)
		{
			// This unit numbers its Failure 1 for RADIO_CO and 2 for any other radio.
			addFailure(new Failure(DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(50311), radioUnit.id == RadioIDEnum.RADIO_CO ? 1 : 2), null, new ATA(new short[] { 34, 57 }), NetworkConverter.AttachTemplate(7751), NetworkConverter.AttachTemplate(50338), (radioUnit.id == RadioIDEnum.RADIO_CO ? 1 : 2).ToString()));
		}

		/// <summary>
		/// Serves only label 236 and has no test sequence. It reads NavigateContext at index 2 for
		/// RADIO_CO and 3 otherwise, flagging NaN as FT. When unusable it returns NaN with NCD and
		/// leaves testStarted untouched.
		/// </summary>
		internal Zentenor429.DataStruct SavePackage(Zentenor429.DataLabelsEnum label)
		{
			var plane = PathTree.EditClient;

			if (DetachWindow())
			{
				if (label == Zentenor429.DataLabelsEnum.PASS_OXYGEN_MASK_DEPLOY_236)
				{
					double course = plane.NavigateContext(radio.id == RadioIDEnum.RADIO_CO ? 2 : 3);
					return new Zentenor429.DataStruct(course, double.IsNaN(course) ? Zentenor429.DataFlags.FT : Zentenor429.DataFlags.NO);
				}
				return new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NCD);
			}
			return new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NCD);
		}
	}
}
