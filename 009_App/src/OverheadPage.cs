/*
 * Lays out a bitmap-backed panel page: the background image comes from a resource, and the
 * interactive and indicator elements are grouped into rectangular containers. Each container is
 * registered in turn through OnContainerChanged in the constructor. Three triangular needle paths
 * are built first and handed to the dial elements. Each dial also receives a value-provider
 * delegate from a static field of the nested GaugeCurves class; that delegate is created on first
 * use and reused by later pages. GaugeCurves has a single shared instance. Its Compute methods
 * fetch a delegate from Module1.Invoke.Invoke by an integer index and call it with that instance
 * and the input value.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using ObdeTro;
using _S8p927XkgK16NjztRF2RF6ANIY;

/// <summary>
/// Apart from CreateSurface, all setup happens in the constructor, so each container's element list
/// is fixed once the object is built. Nothing in this class adds or removes elements afterwards.
/// </summary>
internal class OverheadPage : BitmapPanel
{
	/// <summary>
	/// Returns the OverheadPanel bitmap held by FontResources as the drawing surface. NoInlining
	/// stops the JIT from inlining this override, so it always runs as its own call.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override Bitmap CreateSurface()
	{
		return FontResources.OverheadPanel;
	}

	/// <summary>
	/// Builds the three needle paths, then registers nineteen containers one after another, passing
	/// this page as the owner of each. Element constructors read the static delegate caches as they
	/// run, so the first page built is the one that fills them.
	/// </summary>
	public OverheadPage()
	{
		// Each needle is an open three-point polyline: a base from x=-4 to x=4 on y=0, and a tip
		// on the negative y axis. GDI+ y grows downward, so the tip points up from the origin. The
		// three paths differ only in tip length: 30 for shortNeedle, 50 for needle, 70 for
		// longNeedle.
		GraphicsPath needle = new GraphicsPath();
		GraphicsPath shortNeedle = new GraphicsPath();
		shortNeedle.AddLines(new PointF[]
		{
			new PointF(-4f, 0f),
			new PointF(0f, -30f),
			new PointF(4f, 0f)
		});
		needle.AddLines(new PointF[]
		{
			new PointF(-4f, 0f),
			new PointF(0f, -50f),
			new PointF(4f, 0f)
		});
		// The same GraphicsPath instances are reused across dials: needle goes to five of them,
		// longNeedle to two and shortNeedle to one. In all eight dials the third constructor
		// argument equals the tip length of the path it gets. For example, 70 pairs with
		// longNeedle and 30 with shortNeedle.
		GraphicsPath longNeedle = new GraphicsPath();
		longNeedle.AddLines(new PointF[]
		{
			new PointF(-4f, 0f),
			new PointF(0f, -70f),
			new PointF(4f, 0f)
		});
		// Rectangle arguments are x, y, width, height, so this container spans x 0–429 and y
		// 25–584. Element positions use the same page coordinates, not offsets from the
		// rectangle's corner. For example, the label at (97, 457) lies inside that span. Across
		// the lists, StationLabel takes I_ entities, switch-type elements take S_ ones, dial
		// elements take G_ ones, and LightIndicator and AltitudeSetElement take V_ ones.
		this.OnContainerChanged(new ElementContainer(new Rectangle(0, 25, 429, 559), this, new PanelElement[]
		{
			new StationLabel("YAW DAMPER", 97, 457, GlobalEntityEnum.I_OH_YAW_DAMPER),
			new VehicleSprite(131, 534, true, GlobalEntityEnum.S_OH_YAW_DAMPER),
			new GuardedSwitchCover(86, 300, 1, true, false, true, new VehicleSprite(109, 352, true, GlobalEntityEnum.S_OH_SPOILER_A)),
			new GuardedSwitchCover(143, 300, 1, true, false, true, new VehicleSprite(166, 352, true, GlobalEntityEnum.S_OH_SPOILER_B)),
			new GuardedSwitchCover(86, 89, 2, true, false, true, new CarriageSprite(93, 117, GlobalEntityEnum.S_OH_FLT_CTRL_A, true, new int[]
			{
				1,
				0,
				2
			})),
			new GuardedSwitchCover(142, 89, 2, true, false, true, new CarriageSprite(149, 117, GlobalEntityEnum.S_OH_FLT_CTRL_B, true, new int[]
			{
				1,
				0,
				2
			})),
			new GuardedSwitchCover(241, 189, 0, true, true, false, new VehicleSprite(264, 253, true, GlobalEntityEnum.S_OH_ALT_FLAPS)),
			new CarriageSprite(350, 214, GlobalEntityEnum.S_OH_ALT_FLAP_CTRL, true, new int[]
			{
				1,
				0,
				2
			}, new bool[]
			{
				false,
				true
			}),
			new StationLabel("LOW PRESSURE", 58, 220, GlobalEntityEnum.I_OH_FLT_CTRL_LOW_PRESS_A),
			new StationLabel("LOW PRESSURE", 140, 220, GlobalEntityEnum.I_OH_FLT_CTRL_LOW_PRESS_B),
			new StationLabel("FEEL DIFF PRESS", 264, 350, GlobalEntityEnum.I_OH_FEEL_DIFF_PRESS),
			new StationLabel("SPEED TRIM", 264, 386, GlobalEntityEnum.I_OH_SPEED_TRIM),
			new StationLabel("MACH TRIM", 264, 423, GlobalEntityEnum.I_OH_MACH_TRIM),
			new StationLabel("AUTO SLAT", 264, 459, GlobalEntityEnum.I_OH_AUTO_SLAT),
			new StationLabel("LOW QUANTITY", 294, 94, GlobalEntityEnum.I_OH_HYD_STBY_LOW_QUANT),
			new StationLabel("LOW PRESSURE", 294, 130, GlobalEntityEnum.I_OH_HYD_STBY_LOW_PRESS)
		}));
		// RotaryKnob receives its entity as a nullable GlobalEntityEnum, built explicitly with new
		// GlobalEntityEnum?(...), while the other element types take the enum value directly. A
		// knob's int array may hold negative entries, as in {0, -45, 45} here.
		this.OnContainerChanged(new ElementContainer(new Rectangle(0, 581, 423, 395), this, new PanelElement[]
		{
			new CarriageSprite(265, 890, GlobalEntityEnum.S_OH_DISP_PAN, false, new int[]
			{
				1,
				0,
				2
			}),
			new RotaryKnob(116, 925, new GlobalEntityEnum?(GlobalEntityEnum.S_OH_DISPLAY_SOURCE), new int[]
			{
				0,
				-45,
				45
			}),
			new CarriageSprite(82, 637, GlobalEntityEnum.S_OH_VHF_NAV, false, new int[]
			{
				1,
				0,
				2
			}),
			new CarriageSprite(270, 637, GlobalEntityEnum.S_OH_IRS_SEL, false, new int[]
			{
				1,
				0,
				2
			}),
			new CarriageSprite(270, 753, GlobalEntityEnum.S_OH_FMC, false, new int[]
			{
				1,
				0,
				2
			})
		}));
		// CrossfeedSwitch is built from a position alone, with no entity argument. The fuel dial
		// reads FuelTempCurve: if the field is null, the ?? assignment creates a delegate bound to
		// GaugeCurves.Instance.ComputeFuelTemp and stores it. That same delegate object is then
		// passed by every OverheadPage constructed later.
		this.OnContainerChanged(new ElementContainer(new Rectangle(7, 987, 421, 543), this, new PanelElement[]
		{
			new CrossfeedSwitch(170, 1176),
			new VehicleSprite(84, 1484, true, GlobalEntityEnum.S_OH_FUEL_PUMP_LA),
			new VehicleSprite(159, 1484, true, GlobalEntityEnum.S_OH_FUEL_PUMP_LF),
			new VehicleSprite(348, 1484, true, GlobalEntityEnum.S_OH_FUEL_PUMP_RA),
			new VehicleSprite(273, 1484, true, GlobalEntityEnum.S_OH_FUEL_PUMP_RF),
			new VehicleSprite(176, 1352, true, GlobalEntityEnum.S_OH_FUEL_PUMP_CL),
			new VehicleSprite(250, 1352, true, GlobalEntityEnum.S_OH_FUEL_PUMP_CR),
			new CrewOxygenElement(215, 1069, 50, GlobalEntityEnum.G_OH_FUEL_TEMP, OverheadPage.GaugeCurves.FuelTempCurve ?? (OverheadPage.GaugeCurves.FuelTempCurve = new CrewOxygenElement.OxygenValueProvider(OverheadPage.GaugeCurves.Instance.ComputeFuelTemp)), needle),
			new StationLabel("LOW PRESSURE", 132, 1265, GlobalEntityEnum.I_OH_FUEL_PUMP_CL),
			new StationLabel("LOW PRESSURE", 214, 1265, GlobalEntityEnum.I_OH_FUEL_PUMP_CR),
			new StationLabel("LOW PRESSURE", 36, 1397, GlobalEntityEnum.I_OH_FUEL_PUMP_LA),
			new StationLabel("LOW PRESSURE", 119, 1397, GlobalEntityEnum.I_OH_FUEL_PUMP_LF),
			new StationLabel("LOW PRESSURE", 233, 1397, GlobalEntityEnum.I_OH_FUEL_PUMP_RF),
			new StationLabel("LOW PRESSURE", 315, 1397, GlobalEntityEnum.I_OH_FUEL_PUMP_RA),
			new StationLabel("FILTER BYPASS", 54, 1147, GlobalEntityEnum.I_OH_FILTER_BYPASS1),
			new StationLabel("VALVE\nOPEN", 174, 1147, StationLabel.LabelColor.Blue, GlobalEntityEnum.I_OH_CROSSFEED),
			new StationLabel("FILTER BYPASS", 298, 1147, GlobalEntityEnum.I_OH_FILTER_BYPASS2),
			new StationLabel("ENG VALVE CLOSED", 54, 989, StationLabel.LabelColor.Blue, GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_L),
			new StationLabel("SPAR VALVE CLOSED", 54, 1027, StationLabel.LabelColor.Blue, GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_L),
			new StationLabel("ENG VALVE CLOSED", 297, 989, StationLabel.LabelColor.Blue, GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_R),
			new StationLabel("SPAR VALVE CLOSED", 297, 1027, StationLabel.LabelColor.Blue, GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_R)
		}));
		// CarriageSprite is used both with and without a trailing bool[]. The five here all pass
		// {true, true}, while ALT_FLAP_CTRL and APU elsewhere pass {false, true}. The EGT dial
		// uses the same cached-delegate pattern as the fuel dial, with EgtCurve and ComputeEgt.
		this.OnContainerChanged(new ElementContainer(new Rectangle(425, 983, 435, 613), this, new PanelElement[]
		{
			new StationLabel("GRD POWER AVAILABLE", 600, 1009, StationLabel.LabelColor.Blue, GlobalEntityEnum.I_OH_GROUND_POWER_AVAILABLE),
			new StationLabel("TRANSFER BUSS OFF", 460, 1181, GlobalEntityEnum.I_OH_TRANS_OFF1),
			new StationLabel("SOURCE OFF", 460, 1218, GlobalEntityEnum.I_OH_SOURCE_OFF1),
			new StationLabel("GEN OFF BUS", 460, 1254, StationLabel.LabelColor.Blue, GlobalEntityEnum.I_OH_GEN_BUS_OFF1),
			new StationLabel("TRANSFER BUSS OFF", 743, 1181, GlobalEntityEnum.I_OH_TRANS_OFF2),
			new StationLabel("SOURCE OFF", 743, 1218, GlobalEntityEnum.I_OH_SOURCE_OFF2),
			new StationLabel("GEN OFF BUS", 743, 1254, StationLabel.LabelColor.Blue, GlobalEntityEnum.I_OH_GEN_BUS_OFF2),
			new StationLabel("APU GEN OFF BUS", 600, 1254, StationLabel.LabelColor.Blue, GlobalEntityEnum.I_OH_APU_GEN_OFF),
			new CarriageSprite(484, 1286, GlobalEntityEnum.S_OH_SOURCE_GEN1, true, new int[]
			{
				1,
				0,
				2
			}, new bool[]
			{
				true,
				true
			}),
			new CarriageSprite(548, 1286, GlobalEntityEnum.S_OH_SOURCE_APU1, true, new int[]
			{
				1,
				0,
				2
			}, new bool[]
			{
				true,
				true
			}),
			new CarriageSprite(702, 1286, GlobalEntityEnum.S_OH_SOURCE_APU2, true, new int[]
			{
				1,
				0,
				2
			}, new bool[]
			{
				true,
				true
			}),
			new CarriageSprite(766, 1286, GlobalEntityEnum.S_OH_SOURCE_GEN2, true, new int[]
			{
				1,
				0,
				2
			}, new bool[]
			{
				true,
				true
			}),
			new CarriageSprite(623, 1070, GlobalEntityEnum.S_OH_GROUND_POWER, true, new int[]
			{
				0,
				1,
				2
			}, new bool[]
			{
				true,
				true
			}),
			new GuardedSwitchCover(569, 1174, 1, false, false, true, new VehicleSprite(616, 1225, false, GlobalEntityEnum.S_OH_BUS_TRANSFER)),
			new StationLabel("APU MAINT", 490, 1403, StationLabel.LabelColor.Blue, GlobalEntityEnum.I_OH_APU_MAINT),
			new StationLabel("LOW OIL PRESSURE", 570, 1403, GlobalEntityEnum.I_OH_APU_LOW_OIL_PRESSURE),
			new StationLabel("FAULT", 650, 1403, GlobalEntityEnum.I_OH_APU_FAULT),
			new StationLabel("OVERSPEED", 730, 1403, GlobalEntityEnum.I_OH_APU_OVERSPEED),
			new RotaryKnob(738, 1533, new GlobalEntityEnum?(GlobalEntityEnum.S_OH_WIPER_L), new int[]
			{
				0,
				45,
				90,
				135
			}),
			new CrewOxygenElement(554, 1515, 50, GlobalEntityEnum.G_OH_EGT, OverheadPage.GaugeCurves.EgtCurve ?? (OverheadPage.GaugeCurves.EgtCurve = new CrewOxygenElement.OxygenValueProvider(OverheadPage.GaugeCurves.Instance.ComputeEgt)), needle)
		}));
		// CreateChild calls chain: each call returns an element, the next call is made on that
		// result, and the array holds the value at the end of the chain. In each chain the first
		// argument stays below the length of the knob's array. The DC knob has eight entries and
		// uses 0, 1, 3, 5 and 7; the AC knob has seven and uses 0, 1, 3, 5 and 6.
		this.OnContainerChanged(new ElementContainer(new Rectangle(427, 167, 429, 539), this, new PanelElement[]
		{
			new StatusIndicator(768, 390, GlobalEntityEnum.S_OH_ELEC_MAINT),
			new StationLabel("BAT DISCHARGE", 490, 387, GlobalEntityEnum.I_OH_BATT_DISCHARGE),
			new StationLabel("TR\nUNIT", 575, 387, GlobalEntityEnum.I_OH_TR_UNIT),
			new StationLabel("ELEC", 658, 387, GlobalEntityEnum.I_OH_ELEC),
			new VehicleSprite(527, 639, true, GlobalEntityEnum.S_OH_BATTERY).CreateChild(0, 0, 20, 0, -20),
			new VehicleSprite(668, 624, true, GlobalEntityEnum.S_OH_GALLEY).CreateChild(0, 0, 20, 0, -20),
			new RotaryKnob(527, 532, new GlobalEntityEnum?(GlobalEntityEnum.S_OH_ELEC_DC), new int[]
			{
				225,
				270,
				315,
				0,
				45,
				90,
				135,
				180
			}).CreateChild(0, 0, -20, 0, 0).CreateChild(1, 20, 0, 0, -20).CreateChild(3, -10, 0, 20, 0).CreateChild(5, -10, 0, 20, 0).CreateChild(7, 0, -30, 0, -20),
			new RotaryKnob(748, 532, new GlobalEntityEnum?(GlobalEntityEnum.S_OH_ELEC_AC), new int[]
			{
				225,
				270,
				315,
				0,
				45,
				90,
				135
			}).CreateChild(0, 0, -20, 0, -10).CreateChild(1, 20, 0, 0, -20).CreateChild(3, -10, 0, 20, 0).CreateChild(5, -10, 0, 0, -20).CreateChild(6, 0, -20, 0, 0),
			new ElecLabelPanel(515, 215)
		}));
		// STANDBY_POWER is the only CarriageSprite on the page whose int array runs {2, 1, 0}. The
		// two DISCONNECT sprites pass an extra trailing true that the other VehicleSprite calls
		// omit. Both are wrapped in covers whose three flags are all true.
		this.OnContainerChanged(new ElementContainer(new Rectangle(425, 703, 435, 279), this, new PanelElement[]
		{
			new StationLabel("DRIVE", 474, 753, GlobalEntityEnum.I_OH_DRIVE1),
			new StationLabel("STANDBY PWR OFF", 597, 719, GlobalEntityEnum.I_OH_STDBY_POWER_OFF),
			new StationLabel("DRIVE", 721, 753, GlobalEntityEnum.I_OH_DRIVE2),
			new GuardedSwitchCover(581, 796, 0, false, false, true, new CarriageSprite(600, 807, GlobalEntityEnum.S_OH_STANDBY_POWER, false, new int[]
			{
				2,
				1,
				0
			})),
			new GuardedSwitchCover(492, 840, 0, true, true, true, new VehicleSprite(515, 919, true, GlobalEntityEnum.S_OH_DISCONNECT1, true)),
			new GuardedSwitchCover(738, 840, 0, true, true, true, new VehicleSprite(762, 919, true, GlobalEntityEnum.S_OH_DISCONNECT2, true))
		}));
		// The OVERHEAT labels at y 29 and the ON labels at y 63 share the x values 1109, 1190,
		// 1285 and 1365, so each window-heat pair stacks in one column. The four window-heat
		// sprites below them sit at different x values.
		this.OnContainerChanged(new ElementContainer(new Rectangle(1063, 19, 429, 399), this, new PanelElement[]
		{
			new VehicleSprite(1239, 269, true, GlobalEntityEnum.S_OH_PROBE_HEAT_A),
			new VehicleSprite(1320, 269, true, GlobalEntityEnum.S_OH_PROBE_HEAT_B),
			new StationLabel("CAPT\nPITOT", 1111, 218, GlobalEntityEnum.I_OH_CAPT_PITOT),
			new StationLabel("L ELEV PITOT", 1111, 252, GlobalEntityEnum.I_OH_ELEV_PITOT1),
			new StationLabel("L ALPHA VANE", 1111, 288, GlobalEntityEnum.I_OH_ALPHA_VANE1),
			new StationLabel("TEMP PROBE", 1111, 323, GlobalEntityEnum.I_OH_TEMP_PROBE),
			new StationLabel("F/O\nPITOT", 1369, 218, GlobalEntityEnum.I_OH_CO_PITOT),
			new StationLabel("R ELEV PITOT", 1369, 252, GlobalEntityEnum.I_OH_ELEV_PITOT2),
			new StationLabel("R ALPHA VANE", 1369, 288, GlobalEntityEnum.I_OH_ALPHA_VANE2),
			new StationLabel("AUX\nPITOT", 1369, 323, GlobalEntityEnum.I_OH_AUX_PITOT),
			new StationLabel("ON", 1109, 63, StationLabel.LabelColor.Green, GlobalEntityEnum.I_OH_WINDOW_HEAT_SL),
			new StationLabel("ON", 1190, 63, StationLabel.LabelColor.Green, GlobalEntityEnum.I_OH_WINDOW_HEAT_FL),
			new StationLabel("ON", 1285, 63, StationLabel.LabelColor.Green, GlobalEntityEnum.I_OH_WINDOW_HEAT_FR),
			new StationLabel("ON", 1365, 63, StationLabel.LabelColor.Green, GlobalEntityEnum.I_OH_WINDOW_HEAT_SR),
			new StatusIndicator(1279, 381, GlobalEntityEnum.S_OH_TAT_TEST),
			new CarriageSprite(1261, 114, GlobalEntityEnum.S_OH_WINDOW_HEAT_TEST, true, new int[]
			{
				1,
				0,
				2
			}, new bool[]
			{
				true,
				true
			}),
			new StationLabel("OVERHEAT", 1109, 29, GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_SL),
			new StationLabel("OVERHEAT", 1190, 29, GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_FL),
			new StationLabel("OVERHEAT", 1285, 29, GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_FR),
			new StationLabel("OVERHEAT", 1365, 29, GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_SR),
			new VehicleSprite(1126, 171, true, GlobalEntityEnum.S_OH_WINDOW_HEAT_SL),
			new VehicleSprite(1200, 171, true, GlobalEntityEnum.S_OH_WINDOW_HEAT_FL),
			new VehicleSprite(1357, 171, true, GlobalEntityEnum.S_OH_WINDOW_HEAT_FR),
			new VehicleSprite(1431, 171, true, GlobalEntityEnum.S_OH_WINDOW_HEAT_SR)
		}));
		// Anti-ice group: three sprites plus six labels. The four VALVE OPEN labels use the blue
		// colour overload.
		this.OnContainerChanged(new ElementContainer(new Rectangle(1095, 441, 373, 205), this, new PanelElement[]
		{
			new VehicleSprite(1189, 584, true, GlobalEntityEnum.S_OH_WAI),
			new VehicleSprite(1336, 602, true, GlobalEntityEnum.S_OH_ENGINE_AI1),
			new VehicleSprite(1416, 602, true, GlobalEntityEnum.S_OH_ENGINE_AI2),
			new StationLabel("L VALVE OPEN", 1114, 499, StationLabel.LabelColor.Blue, GlobalEntityEnum.I_OH_WAI_VALVE_L),
			new StationLabel("R VALVE OPEN", 1197, 499, StationLabel.LabelColor.Blue, GlobalEntityEnum.I_OH_WAI_VALVE_R),
			new StationLabel("COWL VALVE OPEN", 1292, 499, StationLabel.LabelColor.Blue, GlobalEntityEnum.I_OH_COWL_VALVE_L),
			new StationLabel("COWL VALVE OPEN", 1375, 499, StationLabel.LabelColor.Blue, GlobalEntityEnum.I_OH_COWL_VALVE_R),
			new StationLabel("COWL\nANTI-ICE", 1292, 463, GlobalEntityEnum.I_OH_COWL_AI_L),
			new StationLabel("COWL\nANTI-ICE", 1375, 463, GlobalEntityEnum.I_OH_COWL_AI_R)
		}));
		// The sprites and their labels both run left to right as ENG_HYD_PUMP_L, ELEC_HYD_PUMP_2,
		// ELEC_HYD_PUMP_1, ENG_HYD_PUMP_R. As a result, the 2 pump sits left of the 1 pump in this
		// group.
		this.OnContainerChanged(new ElementContainer(new Rectangle(1065, 643, 433, 241), this, new PanelElement[]
		{
			new VehicleSprite(1151, 829, true, GlobalEntityEnum.S_OH_ENG_HYD_PUMP_L),
			new VehicleSprite(1229, 829, true, GlobalEntityEnum.S_OH_ELEC_HYD_PUMP_2),
			new VehicleSprite(1340, 829, true, GlobalEntityEnum.S_OH_ELEC_HYD_PUMP_1),
			new VehicleSprite(1417, 829, true, GlobalEntityEnum.S_OH_ENG_HYD_PUMP_R),
			new StationLabel("LOW PRESSURE", 1110, 735, GlobalEntityEnum.I_OH_ENG_HYD_PUMP_L),
			new StationLabel("LOW PRESSURE", 1193, 735, GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_2),
			new StationLabel("LOW PRESSURE", 1300, 735, GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_1),
			new StationLabel("LOW PRESSURE", 1384, 735, GlobalEntityEnum.I_OH_ENG_HYD_PUMP_R),
			new StationLabel("OVERHEAT", 1193, 699, GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_OVHT_2),
			new StationLabel("OVERHEAT", 1300, 699, GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_OVHT_1)
		}));
		// Holds only labels, twelve in all, with no switches or dials, so this container only
		// reflects entity state.
		this.OnContainerChanged(new ElementContainer(new Rectangle(1111, 895, 343, 147), this, new PanelElement[]
		{
			new StationLabel("EQUIP", 1113, 968, GlobalEntityEnum.I_OH_DOOR_EQUIP),
			new StationLabel("FWD ENTRY", 1197, 894, GlobalEntityEnum.I_OH_DOOR_FWD_ENTRY),
			new StationLabel("LEFT FWD OVERWING", 1197, 930, GlobalEntityEnum.I_OH_DOOR_LEFT_FWD_OVERWING),
			new StationLabel("LEFT AFT OVERWING", 1197, 968, GlobalEntityEnum.I_OH_DOOR_LEFT_AFT_OVERWING),
			new StationLabel("AFT ENTRY", 1197, 1004, GlobalEntityEnum.I_OH_DOOR_AFT_ENTRY),
			new StationLabel("FWD SERVICE", 1280, 894, GlobalEntityEnum.I_OH_DOOR_FWD_SERVICE),
			new StationLabel("RIGHT FWD OVERWING", 1280, 930, GlobalEntityEnum.I_OH_DOOR_RIGHT_FWD_OVERWING),
			new StationLabel("RIGHT AFT OVERWING", 1280, 968, GlobalEntityEnum.I_OH_DOOR_RIGHT_AFT_OVERWING),
			new StationLabel("AFT SERVICE", 1280, 1004, GlobalEntityEnum.I_OH_DOOR_AFT_SERVICE),
			new StationLabel("FWD CARGO", 1365, 930, GlobalEntityEnum.I_OH_DOOR_FWD_CARGO),
			new StationLabel("AFT CARGO", 1365, 968, GlobalEntityEnum.I_OH_DOOR_AFT_CARGO),
			new StationLabel("AIRSTAIRS", 1113, 930, GlobalEntityEnum.I_OH_DOOR_AIRSTAIRS)
		}));
		// The three ZONE labels and the three LightIndicator elements pair up by column at roughly
		// x 1528–1570, 1669–1709 and 1800–1842.
		this.OnContainerChanged(new ElementContainer(new Rectangle(1505, 227, 409, 283), this, new PanelElement[]
		{
			new VehicleSprite(1658, 292, true, GlobalEntityEnum.S_OH_TRIMAIR),
			new StationLabel("ZONE", 1528, 338, GlobalEntityEnum.I_OH_ZONE_TEMP_CONT),
			new StationLabel("ZONE", 1669, 338, GlobalEntityEnum.I_OH_ZONE_TEMP_FWD),
			new StationLabel("ZONE", 1800, 338, GlobalEntityEnum.I_OH_ZONE_TEMP_AFT),
			new LightIndicator(1570, 451, GlobalEntityEnum.V_OH_CONTCAB),
			new LightIndicator(1709, 451, GlobalEntityEnum.V_OH_FWDCAB),
			new LightIndicator(1842, 451, GlobalEntityEnum.V_OH_AFTCAB)
		}));
		// The knob's array has seven entries, and its chained children use indices 1 through 6, so
		// index 0 gets none.
		this.OnContainerChanged(new ElementContainer(new Rectangle(1721, 33, 191, 199), this, new PanelElement[]
		{
			new RotaryKnob(1824, 140, new GlobalEntityEnum?(GlobalEntityEnum.S_OH_AIR_TEMP_SELECTOR), new int[]
			{
				225,
				270,
				310,
				330,
				45,
				90,
				140
			}).CreateChild(1, 20, 0, 0, 0).CreateChild(2, 0, 20, 0, -20).CreateChild(3, 30, 0, 0, 0).CreateChild(4, -25, 0, 0, 0).CreateChild(5, -25, 10, 0, -20).CreateChild(6, -25, -10, 0, 0)
		}));
		// A container that holds one dial: size 70, longNeedle and the TemperatureCurve provider.
		this.OnContainerChanged(new ElementContainer(new Rectangle(1499, 33, 207, 201), this, new PanelElement[]
		{
			new CrewOxygenElement(1603, 135, 70, GlobalEntityEnum.G_OH_TEMPERATURE, OverheadPage.GaugeCurves.TemperatureCurve ?? (OverheadPage.GaugeCurves.TemperatureCurve = new CrewOxygenElement.OxygenValueProvider(OverheadPage.GaugeCurves.Instance.ComputeTemperature)), longNeedle)
		}));
		// The left and right duct-pressure dials pass the same centre (1708, 702), the same size
		// 50 and the same needle instance. They differ only in entity and provider, so both draw
		// around one point.
		this.OnContainerChanged(new ElementContainer(new Rectangle(1493, 514, 427, 614), this, new PanelElement[]
		{
			new StationLabel("DUAL\nBLEED", 1552, 538, GlobalEntityEnum.I_OH_DUALBLEED),
			new StationLabel("RAM DOOR FULL OPEN", 1635, 538, StationLabel.LabelColor.Blue, GlobalEntityEnum.I_OH_RAMDOOR_L),
			new StationLabel("RAM DOOR FULL OPEN", 1783, 538, StationLabel.LabelColor.Blue, GlobalEntityEnum.I_OH_RAMDOOR_R),
			new StationLabel("PACK", 1586, 866, GlobalEntityEnum.I_OH_PACK_L),
			new StationLabel("WING BODY OVERHEAT", 1586, 903, GlobalEntityEnum.I_OH_WINGBODY_OVT_L),
			new StationLabel("BLEED TRIP OFF", 1586, 940, GlobalEntityEnum.I_OH_BLEED_TRIP_L),
			new StationLabel("PACK", 1758, 866, GlobalEntityEnum.I_OH_PACK_R),
			new StationLabel("WING BODY OVERHEAT", 1758, 903, GlobalEntityEnum.I_OH_WINGBODY_OVT_R),
			new StationLabel("BLEED TRIP OFF", 1758, 940, GlobalEntityEnum.I_OH_BLEED_TRIP_R),
			new CarriageSprite(1698, 814, GlobalEntityEnum.S_OH_PNEUMATIC_ISOLATION, true, new int[]
			{
				1,
				0,
				2
			}),
			new CarriageSprite(1561, 780, GlobalEntityEnum.S_OH_PACK_L, true, new int[]
			{
				0,
				1,
				2
			}),
			new CarriageSprite(1831, 780, GlobalEntityEnum.S_OH_PACK_R, true, new int[]
			{
				0,
				1,
				2
			}),
			new VehicleSprite(1578, 1029, true, GlobalEntityEnum.S_OH_BLEED_L),
			new VehicleSprite(1681, 1029, true, GlobalEntityEnum.S_OH_BLEED_APU),
			new VehicleSprite(1850, 1029, true, GlobalEntityEnum.S_OH_BLEED_R),
			new StatusIndicator(1830, 703, GlobalEntityEnum.S_OH_BLEED_OVT_TEST),
			new StatusIndicator(1698, 932, GlobalEntityEnum.S_OH_TRIP_RESET),
			new StatusIndicator(1405, 1300, GlobalEntityEnum.S_OH_ALT_HORN_CUTOUT),
			new VehicleSprite(1575, 628, true, GlobalEntityEnum.S_OH_RECIRC_L),
			new VehicleSprite(1844, 628, true, GlobalEntityEnum.S_OH_RECIRC_R),
			new CrewOxygenElement(1708, 702, 50, GlobalEntityEnum.G_OH_DUCT_PRESS_L, OverheadPage.GaugeCurves.DuctPressLCurve ?? (OverheadPage.GaugeCurves.DuctPressLCurve = new CrewOxygenElement.OxygenValueProvider(OverheadPage.GaugeCurves.Instance.ComputeDuctPressL)), needle),
			new CrewOxygenElement(1708, 702, 50, GlobalEntityEnum.G_OH_DUCT_PRESS_R, OverheadPage.GaugeCurves.DuctPressRCurve ?? (OverheadPage.GaugeCurves.DuctPressRCurve = new CrewOxygenElement.OxygenValueProvider(OverheadPage.GaugeCurves.Instance.ComputeDuctPressR)), needle),
			new StationLabel("AUTO\nFAIL", 1542, 1086, GlobalEntityEnum.I_OH_PRES_AUTO_FAIL),
			new StationLabel("OFF SCHED DESCENT", 1625, 1086, GlobalEntityEnum.I_OH_PRES_OFFSCHED),
			new StationLabel("ALTN", 1706, 1086, StationLabel.LabelColor.Green, GlobalEntityEnum.I_OH_PRES_ALTN),
			new StationLabel("MANUAL", 1803, 1086, StationLabel.LabelColor.Green, GlobalEntityEnum.I_OH_PRES_MANUAL)
		}));
		// OutflowValveIndicator is built with no arguments. Each AltitudeSetElement takes its
		// entity, a first position, two numeric arguments and a second position. The two instances
		// differ in all of these except the first x value, 1575.
		this.OnContainerChanged(new ElementContainer(new Rectangle(1499, 1129, 421, 397), this, new PanelElement[]
		{
			new RotaryKnob(1823, 1412, new GlobalEntityEnum?(GlobalEntityEnum.S_OH_PRESS_MODE), new int[]
			{
				-45,
				0,
				45
			}),
			new OutflowValveIndicator(),
			new CarriageSprite(1778, 1285, GlobalEntityEnum.S_OH_OUTFLOW_VALVE, false, new int[]
			{
				1,
				2,
				0
			}, new bool[]
			{
				true,
				true
			}),
			new AltitudeSetElement(GlobalEntityEnum.V_OH_FLTALT, 1575, 1172, 42000, 500, 1643, 1272),
			new AltitudeSetElement(GlobalEntityEnum.V_OH_LANDALT, 1575, 1314, 14000, 50, 1643, 1417)
		}));
		// This container spans the full 1920-pixel width from y 1591 to 1816, and its elements
		// spread between x 197 and 1753. Both engine-start knobs pass the same array, {0, -30, 30,
		// 60}.
		this.OnContainerChanged(new ElementContainer(new Rectangle(0, 1591, 1920, 225), this, new PanelElement[]
		{
			new SmallVehicleSprite(197, 1652, GlobalEntityEnum.S_OH_LIGHT_MAIN_RET1),
			new SmallVehicleSprite(273, 1652, GlobalEntityEnum.S_OH_LIGHT_MAIN_RET2),
			new SmallVehicleSprite(356, 1652, GlobalEntityEnum.S_OH_LIGHT_MAIN_FIXED1),
			new SmallVehicleSprite(430, 1652, GlobalEntityEnum.S_OH_LIGHT_MAIN_FIXED2),
			new VehicleSprite(525, 1665, true, GlobalEntityEnum.S_OH_LIGHT_RWY1),
			new VehicleSprite(602, 1665, true, GlobalEntityEnum.S_OH_LIGHT_RWY2),
			new VehicleSprite(673, 1665, true, GlobalEntityEnum.S_OH_LIGHT_TAXI),
			new VehicleSprite(1344, 1665, true, GlobalEntityEnum.S_OH_LIGHT_LOGO),
			new VehicleSprite(1414, 1665, true, GlobalEntityEnum.S_OH_LIGHT_STROBE),
			new VehicleSprite(1514, 1665, true, GlobalEntityEnum.S_OH_LIGHT_POSITION),
			new VehicleSprite(1614, 1665, true, GlobalEntityEnum.S_OH_LIGHT_ANTI_COLLISION),
			new VehicleSprite(1685, 1665, true, GlobalEntityEnum.S_OH_LIGHT_WING),
			new VehicleSprite(1753, 1665, true, GlobalEntityEnum.S_OH_LIGHT_WHEEL_WELL),
			new RotaryKnob(892, 1692, new GlobalEntityEnum?(GlobalEntityEnum.S_OH_ENG_START_L), new int[]
			{
				0,
				-30,
				30,
				60
			}),
			new RotaryKnob(1222, 1692, new GlobalEntityEnum?(GlobalEntityEnum.S_OH_ENG_START_R), new int[]
			{
				0,
				-30,
				30,
				60
			}),
			new CarriageSprite(722, 1665, GlobalEntityEnum.S_OH_APU, true, new int[]
			{
				0,
				1,
				2
			}, new bool[]
			{
				false,
				true
			}),
			new CarriageSprite(1014, 1655, GlobalEntityEnum.S_OH_IGNITION_SELECT, false, new int[]
			{
				1,
				0,
				2
			})
		}));
		// A narrow column 195 wide and 1079 tall. PlacardElement takes only a position, with no
		// entity. The emergency exit lights switch is wrapped in a GuardedSwitchCover like the
		// other guarded switches.
		this.OnContainerChanged(new ElementContainer(new Rectangle(867, 503, 195, 1079), this, new PanelElement[]
		{
			new StationLabel("SMOKE", 924, 621, GlobalEntityEnum.I_OH_LAV_SMOKE),
			new StationLabel("CALL", 969, 1304, StationLabel.LabelColor.Blue, GlobalEntityEnum.I_OH_CALL),
			new StatusIndicator(1004, 1250, GlobalEntityEnum.S_OH_GROUND_CALL),
			new StatusIndicator(891, 1250, GlobalEntityEnum.S_OH_ATTEND),
			new StationLabel("OFF", 872, 828, GlobalEntityEnum.I_OH_EQUIP_COOLING_SUPPLY),
			new StationLabel("OFF", 971, 828, GlobalEntityEnum.I_OH_EQUIP_COOLING_EXHAUST),
			new GuardedSwitchCover(952, 910, 1, true, false, true, new CarriageSprite(961, 935, GlobalEntityEnum.S_OH_EMERG_EXIT_LIGHTS, true, new int[]
			{
				0,
				1,
				2
			})),
			new PlacardElement(880, 960),
			new VehicleSprite(912, 767, true, GlobalEntityEnum.S_OH_EQUIP_COOLING_SUPPLY),
			new VehicleSprite(1011, 767, true, GlobalEntityEnum.S_OH_EQUIP_COOLING_EXHAUST),
			new CarriageSprite(897, 1093, GlobalEntityEnum.S_OH_NO_SMOKING, true, new int[]
			{
				0,
				1,
				2
			}),
			new CarriageSprite(999, 1093, GlobalEntityEnum.S_OH_SEATBELT, true, new int[]
			{
				0,
				1,
				2
			}),
			new RotaryKnob(964, 1529, new GlobalEntityEnum?(GlobalEntityEnum.S_OH_WIPER_R), new int[]
			{
				0,
				45,
				90,
				135
			})
		}));
		// Two dials share the centre (1238, 1317). The size-70 one uses longNeedle and the size-30
		// one uses shortNeedle, so their needles differ in length around one pivot.
		this.OnContainerChanged(new ElementContainer(new Rectangle(1117, 1200, 246, 241), this, new PanelElement[]
		{
			new CrewOxygenElement(1238, 1317, 70, GlobalEntityEnum.G_OH_PRESS_DIFF, OverheadPage.GaugeCurves.PressDiffCurve ?? (OverheadPage.GaugeCurves.PressDiffCurve = new CrewOxygenElement.OxygenValueProvider(OverheadPage.GaugeCurves.Instance.ComputePressDiff)), longNeedle),
			new CrewOxygenElement(1238, 1317, 30, GlobalEntityEnum.G_OH_CABIN_ALT, OverheadPage.GaugeCurves.CabinAltCurve ?? (OverheadPage.GaugeCurves.CabinAltCurve = new CrewOxygenElement.OxygenValueProvider(OverheadPage.GaugeCurves.Instance.ComputeCabinAlt)), shortNeedle)
		}));
		// A container holding only the cabin VSI dial, which uses the standard 50-unit needle.
		this.OnContainerChanged(new ElementContainer(new Rectangle(1168, 1441, 145, 153), this, new PanelElement[]
		{
			new CrewOxygenElement(1237, 1511, 50, GlobalEntityEnum.G_OH_CABIN_VSI, OverheadPage.GaugeCurves.CabinVsiCurve ?? (OverheadPage.GaugeCurves.CabinVsiCurve = new CrewOxygenElement.OxygenValueProvider(OverheadPage.GaugeCurves.Instance.ComputeCabinVsi)), needle)
		}));
	}

	/// <summary>
	/// Holds the delegates that turn a raw gauge value into what each dial shows. The static
	/// provider fields are filled lazily by the OverheadPage constructor and bound to Instance. The
	/// Compute methods pass that instance to the delegates they resolve, since each resolved
	/// delegate takes it explicitly as its first parameter.
	/// </summary>
	[Serializable]
	private sealed class GaugeCurves
	{
		/// <summary>
		/// Within the shown code this is the only place a GaugeCurves is constructed, and it is the
		/// target of every cached provider. The class declares no instance fields, so it carries no
		/// per-gauge state.
		/// </summary>
		public static readonly OverheadPage.GaugeCurves Instance = new OverheadPage.GaugeCurves();

		/// <summary>
		/// Null until the first OverheadPage constructor reaches the fuel dial, then holds the
		/// delegate bound to Instance.ComputeFuelTemp. The field is public and not readonly, so an
		/// assignment elsewhere in OverheadPage would change the provider for pages constructed
		/// afterwards, though not for existing dials.
		/// </summary>
		public static CrewOxygenElement.OxygenValueProvider FuelTempCurve;

		public static CrewOxygenElement.OxygenValueProvider EgtCurve;

		public static CrewOxygenElement.OxygenValueProvider TemperatureCurve;

		public static CrewOxygenElement.OxygenValueProvider DuctPressLCurve;

		public static CrewOxygenElement.OxygenValueProvider DuctPressRCurve;

		/// <summary>
		/// PressDiffCurve and CabinAltCurve feed the two dials that share one centre point in the
		/// same container.
		/// </summary>
		public static CrewOxygenElement.OxygenValueProvider PressDiffCurve;

		public static CrewOxygenElement.OxygenValueProvider CabinAltCurve;

		public static CrewOxygenElement.OxygenValueProvider CabinVsiCurve;

		/// <summary>
		/// These delegate types share one signature but are distinct types. The cast in each
		/// Compute method therefore succeeds only if the resolved object is exactly that type;
		/// otherwise it throws InvalidCastException. If the lookup returns null, the cast passes
		/// and the following Invoke throws NullReferenceException.
		/// </summary>
		private delegate double FuelTempFunc(OverheadPage.GaugeCurves instance, double value);

		private delegate double EgtFunc(OverheadPage.GaugeCurves instance, double value);

		private delegate double TemperatureFunc(OverheadPage.GaugeCurves instance, double value);

		private delegate double DuctPressLFunc(OverheadPage.GaugeCurves instance, double value);

		private delegate double DuctPressRFunc(OverheadPage.GaugeCurves instance, double value);

		private delegate double PressDiffFunc(OverheadPage.GaugeCurves instance, double value);

		private delegate double CabinAltFunc(OverheadPage.GaugeCurves instance, double value);

		private delegate double CabinVsiFunc(OverheadPage.GaugeCurves instance, double value);

		/// <summary>
		/// Empty constructor; in the shown code it runs only for the static Instance initializer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GaugeCurves()
		{
		}

		/// <summary>
		/// The result is whatever the delegate resolved under index 112 returns for this instance
		/// and value. The lookup and cast happen again on every call, because nothing here caches
		/// the resolved delegate.
		/// </summary>
		internal double ComputeFuelTemp(double value)
		{
			return ((OverheadPage.GaugeCurves.FuelTempFunc)Module1.Invoke.Invoke(112)).Invoke(this, value);
		}

		/// <summary>
		/// Same lookup-cast-invoke sequence as ComputeFuelTemp, using index 113 and the EgtFunc
		/// type.
		/// </summary>
		internal double ComputeEgt(double value)
		{
			return ((OverheadPage.GaugeCurves.EgtFunc)Module1.Invoke.Invoke(113)).Invoke(this, value);
		}

		/// <summary>
		/// Resolves index 114 as a TemperatureFunc and returns its result for this instance and
		/// value.
		/// </summary>
		internal double ComputeTemperature(double value)
		{
			return ((OverheadPage.GaugeCurves.TemperatureFunc)Module1.Invoke.Invoke(114)).Invoke(this, value);
		}

		/// <summary>
		/// Index 115, cast to DuctPressLFunc. This and ComputeDuctPressR feed the two dials that
		/// share a centre.
		/// </summary>
		internal double ComputeDuctPressL(double value)
		{
			return ((OverheadPage.GaugeCurves.DuctPressLFunc)Module1.Invoke.Invoke(115)).Invoke(this, value);
		}

		/// <summary>
		/// Index 116, cast to DuctPressRFunc; it differs from the left-duct method only in index
		/// and delegate type.
		/// </summary>
		internal double ComputeDuctPressR(double value)
		{
			return ((OverheadPage.GaugeCurves.DuctPressRFunc)Module1.Invoke.Invoke(116)).Invoke(this, value);
		}

		/// <summary>
		/// Index 117, cast to PressDiffFunc, for the 70-size dial in the shared-centre pair.
		/// </summary>
		internal double ComputePressDiff(double value)
		{
			return ((OverheadPage.GaugeCurves.PressDiffFunc)Module1.Invoke.Invoke(117)).Invoke(this, value);
		}

		/// <summary>
		/// Index 118, cast to CabinAltFunc, for the 30-size dial drawn with shortNeedle.
		/// </summary>
		internal double ComputeCabinAlt(double value)
		{
			return ((OverheadPage.GaugeCurves.CabinAltFunc)Module1.Invoke.Invoke(118)).Invoke(this, value);
		}

		/// <summary>
		/// Index 119, cast to CabinVsiFunc. It is the last of eight consecutive indices, 112
		/// through 119, one per Compute method.
		/// </summary>
		internal double ComputeCabinVsi(double value)
		{
			return ((OverheadPage.GaugeCurves.CabinVsiFunc)Module1.Invoke.Invoke(119)).Invoke(this, value);
		}
	}
}
