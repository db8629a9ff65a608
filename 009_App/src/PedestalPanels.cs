/*
 * Builds the pedestal panels of a bitmap-drawn cockpit view by cutting images out of
 * PanelView.OffImage and wrapping each panel's elements in an ElementContainer offset by (-16,
 * -17) from the given x and y. Some element positions follow x and y, while others use fixed
 * coordinates. Drawing, input and entity updates in several classes fetch a delegate from
 * Module1.Invoke by numeric key, cast it to a private delegate type and call it with the instance
 * first. Both TransponderPanel and DisplayControlPanel pass themselves to their two
 * EngineFireControl children, which gives those children a reference back to their panel.
 */
using System.Drawing;
using ObdeTro;
using _S8p927XkgK16NjztRF2RF6ANIY;

internal class TransponderPanel : PanelComponent
{
	/// <summary>
	/// Holds every element of the panel; for x=100, y=200 its 595x261 rectangle spans 84..679
	/// across and 183..444 down.
	/// </summary>
	internal ElementContainer Container;
	
	/// <summary>
	/// Kept so ResetState can call Refresh; the same instance is also one of the container's
	/// elements.
	/// </summary>
	private ZoneOverheatDetector display;
	
	/// <summary>
	/// Assigned inside the element array, so this field and the container share one instance; the
	/// right control sits 217 pixels further right at the same height.
	/// </summary>
	private EngineFireControl leftControl;
	
	private EngineFireControl rightControl;
	
	public TransponderPanel(BitmapPanel host, int x, int y)
	{
		// Clone with a rectangle yields a separate 58x83 bitmap taken at (446, 300), keeping the
		// source pixel format.
		Bitmap knobImage = PanelView.OffImage.Clone(new Rectangle(446, 300, 58, 83), PanelView.OffImage.PixelFormat);
		this.Container = new ElementContainer(new Rectangle(x - 16, y - 17, 595, 261), host, new PanelElement[]
		{
			new RotaryKnob(1085, 697, GlobalEntityEnum.S_XPDR_MODE, knobImage, new int[]
			{
				-90, 
				-60, 
				-30, 
				0, 
				30
			}).WithOffset(-20), 
			new StatusIndicator(900, 802, GlobalEntityEnum.S_XPDR_IDENT), 
			new StatusIndicator(1077, 675, GlobalEntityEnum.S_XPDR_TEST), 
			this.display = new ZoneOverheatDetector(GlobalEntityEnum.R_XPDR, 850, 680), 
			this.leftControl = new EngineFireControl(this, x + 120, y + 125), 
			this.rightControl = new EngineFireControl(this, x + 337, y + 125), 
			new IndicatorElement(700, 649), 
			new IndicatorElement(700, 796)
		});
	}
	
	/// <summary>
	/// Casts the delegate stored under key 146 to ClickHandler and calls it with this panel, the
	/// control that raised the input and the value; a delegate of another signature would fail the
	/// cast with InvalidCastException.
	/// </summary>
	public void HandleInput(EngineFireControl control, int value)
	{
		try
		{
			((ClickHandler)Module1.Invoke.Invoke(146)).Invoke(this, control, value);
		}
		catch
		{
			// A bare throw rethrows the exception with its original stack trace, so the catch has
			// no effect on callers.
			throw;
		}
	}
	
	/// <summary>
	/// Ignores which control is passed, so a reset from either side refreshes the same display.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void ResetState(EngineFireControl control)
	{
		this.display.Refresh();
	}
	
	private delegate void ClickHandler(TransponderPanel panel, EngineFireControl control, int value);
}

internal class SwitchControl : PanelElement
{
	/// <summary>
	/// Set only by the six-argument constructor; the placeholder constructor leaves it null.
	/// </summary>
	private GlobalEntityEnum? indicatorEntity;
	
	private GlobalEntityEnum? secondaryEntity;
	
	/// <summary>
	/// Shared by every instance and built once by the static constructor.
	/// </summary>
	private static Bitmap[] images;
	
	private bool isToggle;
	
	private int? heldValue;
	
	static SwitchControl()
	{
		// The two 40x40 crops match the push-switch bounds, and the 16x50 crop is close to the
		// 17x51 toggle bounds.
		SwitchControl.images = new Bitmap[]
		{
			PanelView.OffImage.Clone(new Rectangle(16, 298, 40, 40), PanelView.OffImage.PixelFormat), 
			PanelView.OffImage.Clone(new Rectangle(70, 298, 40, 40), PanelView.OffImage.PixelFormat), 
			PanelView.OffImage.Clone(new Rectangle(843, 414, 16, 50), PanelView.OffImage.PixelFormat)
		};
	}
	
	/// <summary>
	/// The base gets three entities when secondary has a value and two otherwise; a toggle at
	/// x=197, y=942 gets Rectangle(188, 917, 17, 51), and a push switch gets a 40x40 box starting
	/// 20 left of and 20 above (x, y).
	/// </summary>
	public SwitchControl(GlobalEntityEnum switchEntity, GlobalEntityEnum indicator, GlobalEntityEnum? secondary, int x, int y, bool toggle) : base(secondary.HasValue ? new GlobalEntityEnum[]
	{
		switchEntity,
		indicator,
		secondary.Value
	} : new GlobalEntityEnum[]
	{
		switchEntity,
		indicator
	}, toggle ? new Rectangle(x - 9, y - 25, 17, 51) : new Rectangle(x - 20, y - 20, 40, 40))
	{
		this.indicatorEntity = new GlobalEntityEnum?(indicator);
		this.isToggle = toggle;
		this.secondaryEntity = secondary;
		// Registers the whole bounds as the clickable area; the two-argument constructor does not
		// add one here.
		this.hitAreas.Add(this.bounds);
	}
	
	/// <summary>
	/// Placeholder that passes no entity list to the base, leaves isToggle false and the entity
	/// fields null, and keeps the push-switch size.
	/// </summary>
	public SwitchControl(int x, int y) : base(null, new Rectangle(x - 20, y - 20, 40, 40))
	{
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal override void SetValue(int value)
	{
		// Ignores value; any call sets Level to 1, while Activate sets it back to 0.
		this.Level = 1;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal override void Activate()
	{
		this.Level = 0;
	}
	
	/// <summary>
	/// Forwards to the delegate under key 147 as a PressHandler with this control and the value.
	/// </summary>
	internal override void SetStep(int value)
	{
		try
		{
			((PressHandler)Module1.Invoke.Invoke(147)).Invoke(this, value);
		}
		catch
		{
			throw;
		}
	}
	
	/// <summary>
	/// Forwards to the delegate under key 148 with this control alone.
	/// </summary>
	private void Reset()
	{
		try
		{
			((ResetHandler)Module1.Invoke.Invoke(148)).Invoke(this);
		}
		catch
		{
			throw;
		}
	}
	
	/// <summary>
	/// Forwards to the delegate under key 149 with the entity that changed and its new value.
	/// </summary>
	internal override void ApplyEntityChange(GlobalEntityEnum entity, int value)
	{
		try
		{
			((ApplyStateHandler)Module1.Invoke.Invoke(149)).Invoke(this, entity, value);
		}
		catch
		{
			throw;
		}
	}
	
	internal override void Draw(Graphics graphics)
	{
		try
		{
			((DrawHandler)Module1.Invoke.Invoke(150)).Invoke(this, graphics);
		}
		catch
		{
			throw;
		}
	}
	
	/// <summary>
	/// Returns whatever the delegate under key 151 yields; its cast type must match the stored
	/// delegate.
	/// </summary>
	internal override ElementCommands.CommandResult GetCommand(GlobalEntityEnum entity, int value)
	{
		try
		{
			return ((GetTooltipHandler)Module1.Invoke.Invoke(151)).Invoke(this, entity, value);
		}
		catch
		{
			throw;
		}
	}
	
	private delegate void PressHandler(SwitchControl control, int value);

	private delegate void ResetHandler(SwitchControl control);

	private delegate void ApplyStateHandler(SwitchControl control, GlobalEntityEnum entity, int value);

	private delegate void DrawHandler(SwitchControl control, Graphics graphics);

	private delegate ElementCommands.CommandResult GetTooltipHandler(SwitchControl control, GlobalEntityEnum entity, int value);
}

internal class SwitchPanel
{
	internal ElementContainer Container;
	
	/// <summary>
	/// Only the container and knob use y; the switch rows sit at fixed heights 942, 1059 and 1145,
	/// the indicators at 1243, and all horizontal positions follow x.
	/// </summary>
	public SwitchPanel(BitmapPanel host, bool Is1, int x, int y)
	{
		// An 82x97 crop used only by the knob at the end of the element list; this container is
		// 479 tall, against 261 for most other panels.
		Bitmap knobImage = PanelView.OffImage.Clone(new Rectangle(124, 290, 82, 97), PanelView.OffImage.PixelFormat);
		// The Is1 flag picks one of two parallel entity sets, so a single layout serves both
		// sides. In each pair the left value comes first, for example 371 on the left and 727 on
		// the right.
		this.Container = new ElementContainer(new Rectangle(x - 16, y - 17, 595, 479), host, new PanelElement[]
		{
			new SwitchControl((GlobalEntityEnum)(Is1 ? 371 : 727), (GlobalEntityEnum)(Is1 ? 372 : 736), default(GlobalEntityEnum?), x + 97, 942, true), 
			new SwitchControl((GlobalEntityEnum)(Is1 ? 373 : 729), (GlobalEntityEnum)(Is1 ? 374 : 738), default(GlobalEntityEnum?), x + 149, 942, true), 
			new SwitchControl((GlobalEntityEnum)(Is1 ? 357 : 726), (GlobalEntityEnum)(Is1 ? 362 : 735), new GlobalEntityEnum?((GlobalEntityEnum)(Is1 ? 741 : 753)), x + 97, 1059, false), 
			new SwitchControl((GlobalEntityEnum)(Is1 ? 358 : 728), (GlobalEntityEnum)(Is1 ? 363 : 737), new GlobalEntityEnum?((GlobalEntityEnum)(Is1 ? 742 : 754)), x + 147, 1059, false), 
			new SwitchControl(x + 198, 1059), 
			new SwitchControl(x + 249, 1059), 
			new SwitchControl(x + 297, 1059), 
			new SwitchControl(x + 347, 1059), 
			new SwitchControl(x + 395, 1059), 
			new SwitchControl(x + 448, 1059), 
			new SwitchControl((GlobalEntityEnum)(Is1 ? 359 : 724), (GlobalEntityEnum)(Is1 ? 364 : 733), new GlobalEntityEnum?((GlobalEntityEnum)(Is1 ? 743 : 751)), x + 150, 1145, false), 
			new SwitchControl((GlobalEntityEnum)(Is1 ? 360 : 725), (GlobalEntityEnum)(Is1 ? 365 : 734), new GlobalEntityEnum?((GlobalEntityEnum)(Is1 ? 744 : 752)), x + 200, 1145, false), 
			new SwitchControl((GlobalEntityEnum)(Is1 ? 367 : 721), (GlobalEntityEnum)(Is1 ? 368 : 730), new GlobalEntityEnum?((GlobalEntityEnum)(Is1 ? 745 : 748)), x + 251, 1145, false), 
			new SwitchControl((GlobalEntityEnum)(Is1 ? 369 : 722), (GlobalEntityEnum)(Is1 ? 370 : 731), new GlobalEntityEnum?((GlobalEntityEnum)(Is1 ? 746 : 749)), x + 299, 1145, false), 
			new SwitchControl((GlobalEntityEnum)(Is1 ? 361 : 723), (GlobalEntityEnum)(Is1 ? 366 : 732), new GlobalEntityEnum?((GlobalEntityEnum)(Is1 ? 747 : 750)), x + 350, 1145, false), 
			new SwitchControl(x + 398, 1145), 
			new IndicatorElement(98 + x, 1243), 
			new IndicatorElement(195 + x, 1243), 
			new IndicatorElement(432 + x, 1243), 
			new RotaryKnob(x + 278, y + 381, new GlobalEntityEnum?((GlobalEntityEnum)(Is1 ? 739 : 740)), knobImage, new int[]
			{
				0, 
				-25, 
				25
			})
		});
	}
}

internal class WeatherRadarPanel
{
	internal ElementContainer Container;
	
	public WeatherRadarPanel(BitmapPanel host, int x, int y)
	{
		// The larger 82x82 crop serves both the mode knob and the tilt element, while gain uses
		// the 55x55 crop.
		Bitmap knobImage = PanelView.OffImage.Clone(new Rectangle(869, 299, 82, 82), PanelView.OffImage.PixelFormat);
		Bitmap smallKnobImage = PanelView.OffImage.Clone(new Rectangle(962, 311, 55, 55), PanelView.OffImage.PixelFormat);
		// Tilt and gain take their numeric arguments as given and differ in the final flag, true
		// for tilt and false for gain.
		this.Container = new ElementContainer(new Rectangle(x - 16, y - 17, 595, 261), host, new PanelElement[]
		{
			new RotaryKnob(898, 1209, GlobalEntityEnum.S_WR_MODE, knobImage, new int[]
			{
				30, 
				-30, 
				0, 
				60, 
				-60
			}), 
			new LightIndicator(1057, 1289, GlobalEntityEnum.A_WR_TILT, knobImage, -15, 15, -225, 45, true), 
			new LightIndicator(736, 1286, GlobalEntityEnum.A_WR_GAIN, smallKnobImage, 0, 10, -30, 210, false)
		});
	}
}

internal class NumericDisplay : DigitalDisplay
{
	/// <summary>
	/// GraphicsUnit.Pixel fixes the glyph height at 50 pixels whatever the device resolution.
	/// </summary>
	private Font font = new Font(PanelForm.FontFamilies.DisplayFont, 50f, GraphicsUnit.Pixel);
	
	/// <summary>
	/// Passes the entity and position to the base, followed by the fixed values 1000, 12000, 1 and
	/// false.
	/// </summary>
	public NumericDisplay(int x, int y, GlobalEntityEnum entity) : base(entity, x, y, 1000, 12000, 1, false)
	{
	}
	
	internal override void Draw(Graphics graphics)
	{
		try
		{
			((DrawHandler)Module1.Invoke.Invoke(152)).Invoke(this, graphics);
		}
		catch
		{
			throw;
		}
	}
	
	/// <summary>
	/// Forwards the step and value to the delegate under key 153 along with this display.
	/// </summary>
	public void HandleInput(int step, int value)
	{
		try
		{
			((InputHandler)Module1.Invoke.Invoke(153)).Invoke(this, step, value);
		}
		catch
		{
			throw;
		}
	}
	
	private delegate void DrawHandler(NumericDisplay display, Graphics graphics);
	
	private delegate void InputHandler(NumericDisplay display, int step, int value);
}

internal class DisplayControlPanel : PanelComponent
{
	internal ElementContainer Container;
	
	private EngineFireControl leftControl;
	
	private EngineFireControl rightControl;
	
	private NumericDisplay display;
	
	/// <summary>
	/// Unlike TransponderPanel, every element here is placed relative to x and y, and the two
	/// controls sit 303 pixels apart at the same height.
	/// </summary>
	public DisplayControlPanel(BitmapPanel host, int x, int y, GlobalEntityEnum entity)
	{
		this.Container = new ElementContainer(new Rectangle(x - 16, y - 17, 595, 261), host, new PanelElement[]
		{
			this.display = new NumericDisplay(x + 213, y + 48, entity), 
			new CargoDetectorSwitch(x + 292, y + 196), 
			this.leftControl = new EngineFireControl(this, x + 82, y + 117), 
			this.rightControl = new EngineFireControl(this, x + 385, y + 117)
		});
	}
	
	/// <summary>
	/// Uses key 154, so this panel's input path is separate from the transponder's key 146.
	/// </summary>
	public void HandleInput(EngineFireControl control, int value)
	{
		try
		{
			((ClickHandler)Module1.Invoke.Invoke(154)).Invoke(this, control, value);
		}
		catch
		{
			throw;
		}
	}
	
	/// <summary>
	/// Ignores the control argument, so either side triggers the same refresh.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void ResetState(EngineFireControl control)
	{
		this.display.Refresh();
	}
	
	private delegate void ClickHandler(DisplayControlPanel panel, EngineFireControl control, int value);
}

internal class KnobControl : PanelElement
{
	private Bitmap knobImage;
	
	/// <summary>
	/// The bounds start at (x, y) rather than being centred on it, and they match the 104x104
	/// image.
	/// </summary>
	public KnobControl(int x, int y) : base(null, new Rectangle(x, y, 104, 104))
	{
		// Each instance clones its own copy of the same region of OffImage.
		this.knobImage = PanelView.OffImage.Clone(new Rectangle(600, 443, 104, 104), PanelView.OffImage.PixelFormat);
	}
	
	/// <summary>
	/// Drawing goes through the delegate under key 155 with this control and the graphics surface.
	/// </summary>
	internal override void Draw(Graphics graphics)
	{
		try
		{
			((DrawHandler)Module1.Invoke.Invoke(155)).Invoke(this, graphics);
		}
		catch
		{
			throw;
		}
	}
	
	private delegate void DrawHandler(KnobControl control, Graphics graphics);
}

internal class RudderTrimPanel
{
	internal ElementContainer Container;
	
	private Bitmap knobImage;
	
	private Bitmap scaleImage;
	
	private Bitmap offFlagImage;
	
	public RudderTrimPanel(BitmapPanel host, int x, int y)
	{
		// The three crops are kept in fields and handed to the elements below.
		this.knobImage = PanelView.OffImage.Clone(new Rectangle(86, 406, 162, 162), PanelView.OffImage.PixelFormat);
		this.scaleImage = PanelView.OffImage.Clone(new Rectangle(505, 579, 360, 28), PanelView.OffImage.PixelFormat);
		this.offFlagImage = PanelView.OffImage.Clone(new Rectangle(436, 579, 100, 28), PanelView.OffImage.PixelFormat);
		// The scale indicator multiplies the entity value by 9.5, so a value of 2 becomes 19,
		// while the off flag passes the value through unchanged.
		this.Container = new ElementContainer(new Rectangle(x - 16, y - 17, 598, 325), host, new PanelElement[]
		{
			new RotaryKnob(x + 437, y + 202, GlobalEntityEnum.S_RUDDER_TRIM, this.knobImage, new int[]
			{
				0, 
				-20, 
				20
			}), 
			new ScaledBitmapIndicator(x + 112, y + 40, GlobalEntityEnum.G_PED_RUDDER_TRIM, value => value * 9.5, this.scaleImage), 
			new ScaledBitmapGauge(x + 125, y + 40, GlobalEntityEnum.B_PED_RUDDER_TRIM_IND_OFF, value => value, this.offFlagImage), 
			new IndicatorElement(x + 142, y + 170), 
			new IndicatorElement(x + 142, y + 225)
		});
	}
}
