/*
 * Builds an overhead instrument panel on a fixed background bitmap by grouping many small display
 * and switch elements into rectangular regions, each tied to one or more GlobalEntityEnum values.
 * The constructor builds each region as an ElementContainer owned by this view and passes it to
 * OnContainerChanged, one call per region, in the order written. CreateSurface supplies the
 * background image that all those pixel coordinates refer to. The nested CallbackCache lazily
 * creates one shared delegate, which the crew oxygen element receives as its value provider.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ObdeTro;

namespace _S8p927XkgK16NjztRF2RF6ANIY
{
	/// <summary>
	/// Panel view whose element coordinates are absolute pixel positions on the bitmap from
	/// CreateSurface, not offsets inside each region.
	/// </summary>
	internal class OverheadPanelView : BitmapPanel
	{
		/// <summary>
		/// Returns the stored FontResources.OverheadPanel bitmap as the drawing surface, so moving
		/// any element below means matching its position on that image.
		/// </summary>
		public override Bitmap CreateSurface()
		{
			return FontResources.OverheadPanel;
		}

		/// <summary>
		/// Each region's rectangle encloses the positions of its elements; for example, the landing
		/// gear region spans x 1077 to 1262 and y 647 to 750, and its three labels start at
		/// (1080,653), (1174,653) and (1131,705).
		/// </summary>
		public OverheadPanelView()
		{
			// A narrow triangle 8 units wide at its base and 60 units tall, pointing toward
			// negative y from the origin; it is built once here and handed only to the crew oxygen
			// element.
			GraphicsPath path = new GraphicsPath();
			path.AddLines(new PointF[]
			{
				new PointF(-4f, 0f),
				new PointF(0f, -60f),
				new PointF(4f, 0f)
			});
			// In this region each RotaryKnob gets one int per position, and CreateChild is called
			// once per index from 0 up to that array's length minus one. Each call's result takes
			// the next call, and the last result is the element placed in the array.
			OnContainerChanged(new ElementContainer(new Rectangle(426, 353, 408, 277), this, new PanelElement[]
			{
				new StationLabel("GPS", 584, 360, GlobalEntityEnum.I_OH_GPS),
				new StationLabel("ALIGN", 450, 412, StationLabel.LabelColor.White, GlobalEntityEnum.I_OH_IRS_ALIGN_L),
				new StationLabel("ON DC", 534, 412, GlobalEntityEnum.I_OH_IRS_ONDC_L),
				new StationLabel("ALIGN", 634, 412, StationLabel.LabelColor.White, GlobalEntityEnum.I_OH_IRS_ALIGN_R),
				new StationLabel("ON DC", 718, 412, GlobalEntityEnum.I_OH_IRS_ONDC_R),
				new StationLabel("GPS", 584, 360, GlobalEntityEnum.I_OH_GPS),
				new StationLabel("FAULT", 450, 457, GlobalEntityEnum.I_OH_IRS_FAULT_L),
				new StationLabel("DC FAIL", 534, 457, GlobalEntityEnum.I_OH_IRS_DCFAIL_L),
				new StationLabel("FAULT", 634, 457, GlobalEntityEnum.I_OH_IRS_FAULT_R),
				new StationLabel("DC FAIL", 718, 457, GlobalEntityEnum.I_OH_IRS_DCFAIL_R),
				new RotaryKnob(533, 571, new GlobalEntityEnum?(GlobalEntityEnum.S_OH_IRS_SEL_L), new int[]
				{
					45,
					-90,
					-45,
					90
				}).CreateChild(0, -10, 20, 0, -30).CreateChild(1, 10, 0, 0, -30).CreateChild(2, 10, 20, 10, -30).CreateChild(3, -15, 0, 0, -30),
				new RotaryKnob(721, 571, new GlobalEntityEnum?(GlobalEntityEnum.S_OH_IRS_SEL_R), new int[]
				{
					45,
					-90,
					-45,
					90
				}).CreateChild(0, -10, 20, 0, -30).CreateChild(1, 10, 0, 0, -30).CreateChild(2, 10, 20, 10, -30).CreateChild(3, -15, 0, 0, -30)
			}));
			// Gear labels pass StationLabel.LabelColor.Green explicitly, while most other labels
			// use the constructor without a colour.
			OnContainerChanged(new ElementContainer(new Rectangle(1077, 647, 185, 103), this, new PanelElement[]
			{
				new StationLabel("LEFT\nGEAR", 1080, 653, StationLabel.LabelColor.Green, GlobalEntityEnum.I_OH_GEAR_LEFT_DOWN),
				new StationLabel("RIGHT\nGEAR", 1174, 653, StationLabel.LabelColor.Green, GlobalEntityEnum.I_OH_GEAR_RIGHT_DOWN),
				new StationLabel("NOSE\nGEAR", 1131, 705, StationLabel.LabelColor.Green, GlobalEntityEnum.I_OH_GEAR_NOSE_DOWN)
			}));
			// The provider delegate is created on first use and stored in
			// CallbackCache.CachedCallback, so later constructions of this view reuse the same
			// delegate instead of making a new one.
			OnContainerChanged(new ElementContainer(new Rectangle(1076, 458, 181, 158), this, new PanelElement[]
			{
				new CrewOxygenElement(1177, 538, 60, GlobalEntityEnum.G_OH_CREW_OXYGEN, CallbackCache.CachedCallback ?? (CallbackCache.CachedCallback = new CrewOxygenElement.OxygenValueProvider(CallbackCache.Instance.InvokeCallback)), path)
			}));
			// The guard cover wraps the switch sprite it protects, given as its last argument, so
			// both belong to one element in the region.
			OnContainerChanged(new ElementContainer(new Rectangle(1285, 436, 156, 195), this, new PanelElement[]
			{
				new StationLabel("PASS OXY ON", 1290, 556, GlobalEntityEnum.I_OH_PASS_OXY_ON),
				new GuardedSwitchCover(1386, 453, 0, true, false, false, new VehicleSprite(1410, 502, true, GlobalEntityEnum.S_OH_PASS_OXY))
			}));
			// Keypad layout: three columns at x 680, 726 and 773 and four rows at y 161, 206, 250
			// and 297, each key with the same size argument of 35. The two circle markers sit near
			// the ENT and CLR key positions.
			OnContainerChanged(new ElementContainer(new Rectangle(656, 137, 138, 185), this, new PanelElement[]
			{
				new CircleMarker(680, 295, GlobalEntityEnum.I_OH_IRS_ENT_KEY),
				new CircleMarker(772, 295, GlobalEntityEnum.I_OH_IRS_CLR_KEY),
				new StatusIndicator(680, 161, GlobalEntityEnum.S_OH_IRS_KEY_1, 35),
				new StatusIndicator(726, 161, GlobalEntityEnum.S_OH_IRS_KEY_2, 35),
				new StatusIndicator(773, 161, GlobalEntityEnum.S_OH_IRS_KEY_3, 35),
				new StatusIndicator(680, 206, GlobalEntityEnum.S_OH_IRS_KEY_4, 35),
				new StatusIndicator(726, 206, GlobalEntityEnum.S_OH_IRS_KEY_5, 35),
				new StatusIndicator(773, 206, GlobalEntityEnum.S_OH_IRS_KEY_6, 35),
				new StatusIndicator(680, 250, GlobalEntityEnum.S_OH_IRS_KEY_7, 35),
				new StatusIndicator(726, 250, GlobalEntityEnum.S_OH_IRS_KEY_8, 35),
				new StatusIndicator(773, 250, GlobalEntityEnum.S_OH_IRS_KEY_9, 35),
				new StatusIndicator(680, 297, GlobalEntityEnum.S_OH_IRS_KEY_ENT, 35),
				new StatusIndicator(726, 297, GlobalEntityEnum.S_OH_IRS_KEY_0, 35),
				new StatusIndicator(773, 297, GlobalEntityEnum.S_OH_IRS_KEY_CLR, 35)
			}));
			// Two knobs with different position counts: the first has two values in its array and
			// children 0 and 1, the second has five values and children 0 to 4.
			OnContainerChanged(new ElementContainer(new Rectangle(445, 111, 179, 228), this, new PanelElement[]
			{
				new RotaryKnob(529, 292, GlobalEntityEnum.S_OH_IRS_SYS_DISP, new int[]
				{
					-30,
					27
				}).CreateChild(0, 0, 30, 10, -30).CreateChild(1, -10, 30, 10, -30),
				new RotaryKnob(526, 188, GlobalEntityEnum.S_OH_IRS_DISP_SEL, new int[]
				{
					-53,
					-90,
					-20,
					35,
					68
				}).CreateChild(0, 10, 35, 0, -40).CreateChild(1, 20, 10, 0, -40).CreateChild(2, 0, 40, 0, -40).CreateChild(3, -10, 35, 0, -40).CreateChild(4, -10, 10, 30, -40)
			}));
			// The region's rectangle starts at the same point as the display it holds, (474,52),
			// and is 313 by 48 pixels.
			OnContainerChanged(new ElementContainer(new Rectangle(474, 52, 313, 48), this, new PanelElement[]
			{
				new IrsDisplayPanel(474, 52)
			}));
			// Switch sprites form a grid in which each row moves about 21 pixels down. The left
			// group (x 61 to 165) steps down as x grows and passes true as its last flag; the
			// right group (x 243 to 347) steps up as x grows and passes false. The first flag is
			// true only for the TRANS rows, for example SLAT1 at (61,445) versus EXT_SLAT1 at
			// (61,466) and FULLEXT_SLAT1 at (61,487).
			OnContainerChanged(new ElementContainer(new Rectangle(9, 395, 411, 243), this, new PanelElement[]
			{
				new StatusIndicator(212, 573, GlobalEntityEnum.S_OH_LEDEVICES_TEST),
				new SpriteSwitch(61, 445, GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT1, true, true),
				new SpriteSwitch(82, 453, GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT2, true, true),
				new SpriteSwitch(102, 460, GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT3, true, true),
				new SpriteSwitch(123, 467, GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT4, true, true),
				new SpriteSwitch(144, 475, GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP1, true, true),
				new SpriteSwitch(165, 483, GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP2, true, true),
				new SpriteSwitch(61, 466, GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT1, false, true),
				new SpriteSwitch(82, 473, GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT2, false, true),
				new SpriteSwitch(102, 481, GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT3, false, true),
				new SpriteSwitch(123, 488, GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT4, false, true),
				new SpriteSwitch(144, 496, GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP1, false, true),
				new SpriteSwitch(165, 504, GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP2, false, true),
				new SpriteSwitch(61, 487, GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT1, false, true),
				new SpriteSwitch(82, 494, GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT2, false, true),
				new SpriteSwitch(102, 502, GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT3, false, true),
				new SpriteSwitch(123, 509, GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT4, false, true),
				new SpriteSwitch(144, 517, GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP1, false, true),
				new SpriteSwitch(165, 525, GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP2, false, true),
				new SpriteSwitch(243, 489, GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP3, true, false),
				new SpriteSwitch(264, 481, GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP4, true, false),
				new SpriteSwitch(285, 474, GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT5, true, false),
				new SpriteSwitch(306, 466, GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT6, true, false),
				new SpriteSwitch(326, 459, GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT7, true, false),
				new SpriteSwitch(347, 451, GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT8, true, false),
				new SpriteSwitch(243, 511, GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP3, false, false),
				new SpriteSwitch(264, 503, GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP4, false, false),
				new SpriteSwitch(285, 496, GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT5, false, false),
				new SpriteSwitch(306, 489, GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT6, false, false),
				new SpriteSwitch(326, 481, GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT7, false, false),
				new SpriteSwitch(347, 473, GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT8, false, false),
				new SpriteSwitch(243, 532, GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP3, false, false),
				new SpriteSwitch(264, 524, GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP4, false, false),
				new SpriteSwitch(285, 517, GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT5, false, false),
				new SpriteSwitch(306, 510, GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT6, false, false),
				new SpriteSwitch(326, 502, GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT7, false, false),
				new SpriteSwitch(347, 494, GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT8, false, false)
			}));
			// Here the guard cover passes a different flag pattern than the oxygen and ELT covers,
			// and its sprite takes an extra trailing true argument.
			OnContainerChanged(new ElementContainer(new Rectangle(1503, 317, 252, 57), this, new PanelElement[]
			{
				new GuardedSwitchCover(1522, 320, 0, false, false, true, new VehicleSprite(1552, 369, false, GlobalEntityEnum.S_OH_FLIGHT_REC, true)),
				new StationLabel("OFF", 1651, 326, GlobalEntityEnum.I_OH_FLIGHT_REC)
			}));
			// Test buttons built with the StatusIndicator constructor that takes no size argument,
			// unlike the keypad keys.
			OnContainerChanged(new ElementContainer(new Rectangle(1760, 315, 113, 49), this, new PanelElement[]
			{
				new StatusIndicator(1783, 337, GlobalEntityEnum.S_OH_MACH_WARNING_TEST_1),
				new StatusIndicator(1844, 337, GlobalEntityEnum.S_OH_MACH_WARNING_TEST_2)
			}));
			OnContainerChanged(new ElementContainer(new Rectangle(1610, 460, 173, 56), this, new PanelElement[]
			{
				new StatusIndicator(1631, 482, GlobalEntityEnum.S_OH_STALL_TEST_1),
				new StatusIndicator(1753, 482, GlobalEntityEnum.S_OH_STALL_TEST_2)
			}));
			// Each TriEntityIndicator is bound to three entities at once: one S_ value and two I_
			// values, the normal and the ALTN indicator for the same engine.
			OnContainerChanged(new ElementContainer(new Rectangle(1107, 225, 337, 164), this, new PanelElement[]
			{
				new StationLabel("REVERSER", 1155, 253, GlobalEntityEnum.I_OH_REVERSER1),
				new StationLabel("REVERSER", 1319, 253, GlobalEntityEnum.I_OH_REVERSER2),
				new StationLabel("ENGINE CONTROL", 1110, 332, GlobalEntityEnum.I_OH_ENGINE_CONTROL1),
				new StationLabel("ENGINE CONTROL", 1360, 332, GlobalEntityEnum.I_OH_ENGINE_CONTROL2),
				new TriEntityIndicator(1205, 331, GlobalEntityEnum.S_OH_EEC1, GlobalEntityEnum.I_OH_EEC1, GlobalEntityEnum.I_OH_EEC_ALTN1),
				new TriEntityIndicator(1285, 331, GlobalEntityEnum.S_OH_EEC2, GlobalEntityEnum.I_OH_EEC2, GlobalEntityEnum.I_OH_EEC_ALTN2)
			}));
			// IndicatorElement takes only a position; its x is the region's horizontal centre, 863
			// + 190/2 = 958, and in the next region 929 + 41/2 = 949 with integer division.
			OnContainerChanged(new ElementContainer(new Rectangle(863, 627, 190, 165), this, new PanelElement[]
			{
				new IndicatorElement(958, 718)
			}));
			OnContainerChanged(new ElementContainer(new Rectangle(929, 391, 41, 44), this, new PanelElement[]
			{
				new IndicatorElement(949, 412)
			}));
			OnContainerChanged(new ElementContainer(new Rectangle(315, 717, 103, 57), this, new PanelElement[]
			{
				new StationLabel("PSEU", 326, 727, GlobalEntityEnum.I_OH_PSEU)
			}));
			// The last region registered; the cover and its wrapped sprite follow the same pattern
			// as the passenger oxygen switch.
			OnContainerChanged(new ElementContainer(new Rectangle(87, 205, 286, 179), this, new PanelElement[]
			{
				new StationLabel("ELT", 93, 275, GlobalEntityEnum.I_OH_ELT),
				new GuardedSwitchCover(306, 240, 0, true, false, false, new VehicleSprite(328, 296, true, GlobalEntityEnum.S_OH_ELT))
			}));
		}

		/// <summary>
		/// Holds the single instance and the lazily created delegate used as the crew oxygen value
		/// provider.
		/// </summary>
		[Serializable]
		private sealed class CallbackCache
		{
			/// <summary>
			/// Null until the first OverheadPanelView is constructed, then set once by the
			/// null-coalescing assignment and reused.
			/// </summary>
			public static CrewOxygenElement.OxygenValueProvider CachedCallback;

			/// <summary>
			/// Only instance; the cached delegate is bound to it, so the callback always receives
			/// this object as its first argument.
			/// </summary>
			public static readonly CallbackCache Instance = new CallbackCache();

			/// <summary>
			/// Computes the provider's result by fetching a delegate from
			/// Module1.Invoke.Invoke(120), casting it to CallbackHandler and calling it with this
			/// instance and the incoming value. The returned double is passed back unchanged.
			/// </summary>
			internal double InvokeCallback(double value)
			{
				// The double cast through object is needed because the fetched value must be
				// converted to the private delegate type before it can be called.
				return ((CallbackHandler)(object)Module1.Invoke.Invoke(120)).Invoke(this, value);
			}

			/// <summary>
			/// Signature the fetched delegate must have: the cache instance plus the input value,
			/// returning a double.
			/// </summary>
			private delegate double CallbackHandler(CallbackCache cache, double value);
		}
	}
}
