using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ObdeTro;

/// <summary>
/// Round push button: pressed it sends 1, let go 0; lit while the server reports it on.
/// </summary>
internal class StatusIndicator : PanelElement
{
    int state;

    public StatusIndicator(int x, int y, GlobalEntityEnum entity) : this(x, y, entity, 35)
    {
    }

    public StatusIndicator(int x, int y, GlobalEntityEnum entity, int size)
        : base(entity, new Rectangle(x - size / 2, y - size / 2, size, size))
    {
        hitAreas.Add(bounds);
    }

    internal override void SetValue(int value)
    {
        Level = 1;
    }

    internal override void Activate()
    {
        Level = 0;
    }

    internal override void ApplyEntityChange(GlobalEntityEnum entity, int value)
    {
        state = value;
    }

    internal override void Draw(Graphics g)
    {
        g.FillEllipse(state != 0 || Level != 0 ? Brushes.White : Brushes.DimGray, bounds);
        g.DrawEllipse(Pens.Black, bounds);
    }
}

/// <summary>
/// Round gauge: the needle path turns by the angle the curve gives for the entity's value.
/// </summary>
internal class CrewOxygenElement : PanelElement
{
    public delegate double OxygenValueProvider(double value);

    int centerX;
    int centerY;
    OxygenValueProvider curve;
    GraphicsPath needle;
    int value;

    public CrewOxygenElement(int x, int y, int radius, GlobalEntityEnum entity, OxygenValueProvider curve, GraphicsPath needle)
        : base(entity, new Rectangle(x - radius, y - radius, 2 * radius, 2 * radius))
    {
        centerX = x;
        centerY = y;
        this.curve = curve;
        this.needle = needle;
    }

    internal override void ApplyEntityChange(GlobalEntityEnum entity, int value)
    {
        this.value = value;
    }

    internal override void Draw(Graphics g)
    {
        float angle = (float)curve(value);
        GraphicsState saved = g.Save();
        g.TranslateTransform(centerX, centerY);
        g.RotateTransform(angle);
        g.FillPath(Brushes.White, needle);
        g.Restore(saved);
    }
}

/// <summary>
/// Continuous knob (brightness, temperature, radar tilt and gain): the left half of the knob
/// turns it down a step, the right half up; the angle follows the value between the two limits.
/// </summary>
internal class LightIndicator : PanelElement
{
    Bitmap image;
    int minimum;
    int maximum;
    int minAngle;
    int maxAngle;
    bool centered;
    int value;

    public LightIndicator(int x, int y, GlobalEntityEnum entity) : this(x, y, entity, null)
    {
    }

    public LightIndicator(int x, int y, GlobalEntityEnum entity, Bitmap image) : this(x, y, entity, image, 0, 100, -150, 150, false)
    {
    }

    public LightIndicator(int x, int y, GlobalEntityEnum entity, Bitmap image, int minimum, int maximum, int minAngle, int maxAngle, bool centered)
        : base(entity, new Rectangle(x - 30, y - 30, 60, 60))
    {
        this.image = image;
        this.minimum = minimum;
        this.maximum = maximum;
        this.minAngle = minAngle;
        this.maxAngle = maxAngle;
        this.centered = centered;
        value = centered ? (minimum + maximum) / 2 : minimum;
        Level = value;
        hitAreas.Add(new Rectangle(x - 30, y - 30, 30, 60));
        hitAreas.Add(new Rectangle(x, y - 30, 30, 60));
    }

    int Step { get { return Math.Max(1, (maximum - minimum) / 20); } }

    internal override void SetValue(int area)
    {
        Level = Math.Max(minimum, Math.Min(maximum, value + (area == 0 ? -Step : Step)));
        value = Level;
    }

    internal override void ApplyEntityChange(GlobalEntityEnum entity, int value)
    {
        this.value = Level = value;
    }

    internal override void Draw(Graphics g)
    {
        float angle = minAngle + (float)(value - minimum) * (maxAngle - minAngle) / Math.Max(1, maximum - minimum);
        GraphicsState saved = g.Save();
        g.TranslateTransform(bounds.X + bounds.Width / 2f, bounds.Y + bounds.Height / 2f);
        g.RotateTransform(angle);
        if (image != null)
        {
            g.DrawImage(image, -image.Width / 2f, -image.Height / 2f, image.Width, image.Height);
        }
        else
        {
            g.FillEllipse(Brushes.Black, -25, -25, 50, 50);
        }
        g.DrawLine(Pens.White, 0, 0, 0, -25);
        g.Restore(saved);
    }
}

/// <summary>
/// Hinged guard over a switch: a click on the guard opens or closes it; while open, clicks on the
/// switch go to it. The switch's entity values reach it through the guard.
/// </summary>
internal class GuardedSwitchCover : SwitchElement
{
    SwitchElement inner;
    Rectangle cover;
    int frame;
    bool isLabelOn;
    bool offAlwaysOverride;
    bool hideOuterConnectors;
    bool isOpen;

    public GuardedSwitchCover(int x, int y, int frame, bool IsLabelOn, bool OffAlwaysOverride, bool HideOuterConnectors, SwitchElement inner)
        : base(inner.entities == null ? (GlobalEntityEnum?)null : inner.entities[0], Rectangle.Union(new Rectangle(x, y, 46, 110), inner.bounds))
    {
        this.inner = inner;
        this.frame = frame;
        isLabelOn = IsLabelOn;
        offAlwaysOverride = OffAlwaysOverride;
        hideOuterConnectors = HideOuterConnectors;
        cover = new Rectangle(x, y, 46, 110);
        hitAreas.Add(cover);
    }

    internal bool IsOpen { get { return isOpen; } }

    internal override ElementCommands.CommandResult GetCommand(GlobalEntityEnum entity, int area)
    {
        return area == 0 ? ElementCommands.CommandResult.None : inner.GetCommand(entity, area - 1);
    }

    /// <summary>
    /// Area 0 is the guard itself: opening uncovers the switch's areas after it, closing covers them.
    /// </summary>
    internal override void SetValue(int area)
    {
        if (area != 0)
        {
            inner.SetValue(area - 1);
            Level = inner.Level;
            return;
        }
        isOpen = !isOpen;
        hitAreas.RemoveRange(1, hitAreas.Count - 1);
        if (isOpen)
        {
            hitAreas.AddRange(inner.hitAreas);
        }
    }

    internal override int ResolveState(int area)
    {
        return inner.ResolveState(area - 1);
    }

    internal override void ApplyEntityChange(GlobalEntityEnum entity, int value)
    {
        Level = value;
        inner.ApplyLevel(value);
        inner.ApplyEntityChange(entity, value);
    }

    internal override void Draw(Graphics g)
    {
        try
        {
            inner.Draw(g);
        }
        finally
        {
            using (Brush brush = new SolidBrush(Color.FromArgb(isOpen ? 255 : 160, 170, 20, 20)))
            {
                g.FillRectangle(brush, isOpen ? new Rectangle(cover.X, cover.Y, cover.Width, 12) : cover);
            }
        }
    }
}

/// <summary>
/// Selector knob with one click area per position: position i sits at angles[i] degrees
/// (0 up, clockwise) and sends i.
/// </summary>
internal class RotaryKnob : SwitchElement
{
    int centerX;
    int centerY;
    Bitmap image;
    int[] angles;
    int imageOffset;

    public RotaryKnob(int x, int y, GlobalEntityEnum? entity, int[] angles) : this(x, y, entity, null, angles)
    {
    }

    public RotaryKnob(int x, int y, GlobalEntityEnum? entity, Bitmap image, int[] angles)
        : base(entity, new Rectangle(x - 45, y - 45, 90, 90))
    {
        centerX = x;
        centerY = y;
        this.image = image;
        this.angles = angles;
        foreach (int angle in angles)
        {
            double rad = angle * Math.PI / 180.0;
            int px = centerX + (int)Math.Round(45 * Math.Sin(rad));
            int py = centerY - (int)Math.Round(45 * Math.Cos(rad));
            hitAreas.Add(new Rectangle(px - 20, py - 20, 40, 40));
        }
    }

    /// <summary>
    /// Draws the knob image that many pixels lower than the centre.
    /// </summary>
    internal RotaryKnob WithOffset(int offset)
    {
        imageOffset = offset;
        return this;
    }

    internal override int ResolveState(int area)
    {
        return area;
    }

    internal override void ApplyEntityChange(GlobalEntityEnum entity, int value)
    {
        Level = value;
    }

    internal override void Draw(Graphics g)
    {
        int angle = Level >= 0 && Level < angles.Length ? angles[Level] : 0;
        GraphicsState saved = g.Save();
        g.TranslateTransform(centerX, centerY);
        g.RotateTransform(angle);
        if (image != null)
        {
            g.DrawImage(image, -image.Width / 2f, -image.Height / 2f + imageOffset, image.Width, image.Height);
        }
        else
        {
            g.FillEllipse(Brushes.Black, -22, -22, 44, 44);
        }
        g.DrawLine(Pens.White, 0, 0, 0, -22);
        g.Restore(saved);
    }
}

/// <summary>
/// Flight and landing altitude window: the knob's left half turns the value down a step, the right
/// half up, between 0 and the maximum.
/// </summary>
internal class AltitudeSetElement : DigitalDisplay
{
    int maximum;
    int step;

    public AltitudeSetElement(GlobalEntityEnum entity, int x, int y, int maximum, int step, int knobX, int knobY)
        : base(entity, x, y, 0, maximum, step, false)
    {
        this.maximum = maximum;
        this.step = step;
        hitAreas.Add(new Rectangle(knobX - 30, knobY - 30, 30, 60));
        hitAreas.Add(new Rectangle(knobX, knobY - 30, 30, 60));
    }

    internal override void SetValue(int area)
    {
        Level = Math.Max(0, Math.Min(maximum, (indicatorValue ?? 0) + (area == 0 ? -step : step)));
        indicatorValue = Level;
    }
}

/// <summary>
/// A placard printed on the panel art; it takes no value and no click.
/// </summary>
internal class PlacardElement : PanelElement
{
    public PlacardElement(int x, int y) : base((GlobalEntityEnum[])null, new Rectangle(x, y, 0, 0))
    {
    }
}

/// <summary>
/// The lower pedestal block; its elements are not in the source, so its container is empty.
/// </summary>
internal class Pedestal : PanelComponent
{
    internal ElementContainer Container;

    public Pedestal(BitmapPanel host, int x, int y)
    {
        Container = new ElementContainer(new Rectangle(x - 16, y - 17, 1190, 325), host);
    }
}

internal partial class DigitalDisplay
{
    internal override void ApplyEntityChange(GlobalEntityEnum entity, int value)
    {
        indicatorValue = value;
        Level = value;
    }

    internal void SetIntensity(int value)
    {
        indicatorValue = value;
    }

    internal void Refresh()
    {
        container.Invalidate();
    }

    internal override void Draw(Graphics g)
    {
        g.FillRectangle(Brushes.Black, bounds);
        if (enabled && indicatorValue.HasValue)
        {
            g.DrawString(indicatorValue.Value.ToString(), smallFont, lightBrush, bounds);
        }
    }
}
