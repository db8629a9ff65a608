/*
 * Defines a switchable panel element built from crops of the shared PanelView.OnImage sheet, laid
 * out vertically or horizontally. The constructor stores the position array and optional status
 * flags, cuts and orients three bitmaps, and registers three adjacent hit rectangles. Drawing,
 * value changes, activation, entity changes and command lookup each fetch a delegate from
 * Module1.Invoke by a fixed number, cast it to the matching private delegate type and call it with
 * this element. ResolveState is the only override computed here, as a direct lookup into the
 * position array.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using ObdeTro;

class CarriageSprite : SwitchElement
{
    Bitmap bodyImage;
    Bitmap indicatorImage;
    Bitmap mirroredImage;
    /// <summary>
    /// ResolveState indexes this directly, so a null array makes it throw NullReferenceException.
    /// </summary>
    int[] positionOffsets;
    bool isVertical;
    bool[] statusFlags;
    int frameIndex;
    bool lastState;
    /// <summary>
    /// Set only when status flags are given, to the first index in the position array holding 1, or
    /// -1 if there is none; without flags it stays 0.
    /// </summary>
    int statusIndex;
    internal CarriageSprite(int X, int Y, ObdeTro.GlobalEntityEnum entity, bool IsVertical, int[] ballPositionData)
        : this(X, Y, entity, IsVertical, ballPositionData, null)
    {
    }
    /// <summary>
    /// Bounds are 55x75 when vertical and 75x55 otherwise; the shorter constructor passes null
    /// status flags.
    /// </summary>
    internal CarriageSprite(int X, int Y, ObdeTro.GlobalEntityEnum entity, bool IsVertical, int[] ballPositionData, bool[] dispenserStatus
        )
        : base(entity, IsVertical ? new Rectangle(X, Y, 55, 75) : new Rectangle(X, Y, 75, 55))
    {
        positionOffsets = ballPositionData;
        isVertical = IsVertical;
        statusFlags = dispenserStatus;
        if (dispenserStatus != null)
        {
            // Array.IndexOf throws ArgumentNullException here if status flags are given but the
            // position array is null.
            statusIndex = System.Array.IndexOf(ballPositionData, 1);
        }

        this.bodyImage = PanelView.OnImage.Clone(new Rectangle(221, 180, 28, 50),
            PanelView.OnImage.PixelFormat);
        this.mirroredImage = PanelView.OnImage.Clone(new Rectangle(221, 180, 28, 50),
            PanelView.OnImage.PixelFormat);
        this.indicatorImage = PanelView.OnImage.Clone(new Rectangle(219, 132, 32, 32),
            PanelView.OnImage.PixelFormat);

        if (!IsVertical)
        {
            // Rotating 270 degrees turns the 28x50 crop into 50x28, and the horizontal hit
            // rectangles below take their size from this rotated bitmap.
            bodyImage.RotateFlip(RotateFlipType.Rotate270FlipNone);
        }
        // A vertical layout uses a 180-degree turn plus a horizontal flip, which leaves the 28x50
        // image upside down; a horizontal layout uses a 90-degree turn, giving 50x28 facing
        // opposite to bodyImage.
        mirroredImage.RotateFlip(IsVertical ? RotateFlipType.Rotate180FlipX : RotateFlipType.Rotate90FlipNone);

        if (IsVertical)
        {
            // With the 28x50 body each vertical zone is 68x50, stacked at Y-45, Y and Y+45, so
            // neighbouring zones overlap by 5 pixels.
            hitAreas.Add(new Rectangle(X - 20, Y - 45, bodyImage.Width + 40, bodyImage.Height));
            hitAreas.Add(new Rectangle(X - 20, Y, bodyImage.Width + 40, bodyImage.Height));
            hitAreas.Add(new Rectangle(X - 20, Y + 45, bodyImage.Width + 40, bodyImage.Height));
        }
        else
        {
            // With the 50x28 rotated body the horizontal zones are 70, 50 and 70 wide by 88 high,
            // running edge to edge from X-60 to X+130.
            hitAreas.Add(new Rectangle(X - 60, Y - 30, bodyImage.Width + 20, bodyImage.Height + 60));
            hitAreas.Add(new Rectangle(X + 10, Y - 30, bodyImage.Width, bodyImage.Height + 60));
            hitAreas.Add(new Rectangle(X + 60, Y - 30, bodyImage.Width + 20, bodyImage.Height + 60));
        }
    }
    internal override void Draw(Graphics g)
    {
        // The catch rethrows unchanged, so any exception from the fetched handler reaches the
        // caller.
        try
        {
            ((PaintHandler)Module1.Invoke(67))(this, g);
        }
        catch { throw; }
    }
    internal override void SetValue(int value)
    {
        try
        {
            ((ApplyHandler)Module1.Invoke(68))(this, value);
        }
        catch { throw; }
    }
    internal override void Activate()
    {
        try
        {
            ((UpdateHandler)Module1.Invoke(69))(this);
        }
        catch { throw; }
    }
    internal override void ApplyEntityChange(ObdeTro.GlobalEntityEnum entity, int state)
    {
        try
        {
            ((ActivateHandler)Module1.Invoke(70))(this, entity, state);
        }
        catch { throw; }
    }
    /// <summary>
    /// NoInlining keeps this lookup as its own call, and an index outside the array throws
    /// IndexOutOfRangeException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override int ResolveState(int index)
    {
        return positionOffsets[index];
    }
    internal override ElementCommands.CommandResult GetCommand(GlobalEntityEnum entity,
        int state)
    {
        try
        {
            return ((ComputeHandler)Module1.Invoke(71))(this, entity, state);
        }
        catch { throw; }
    }
    /// <summary>
    /// Every handler takes the element itself as its first argument.
    /// </summary>
    private delegate void PaintHandler(CarriageSprite element, Graphics g);
    private delegate void ApplyHandler(CarriageSprite element, int value);
    private delegate void UpdateHandler(CarriageSprite element);
    private delegate void ActivateHandler(CarriageSprite element, GlobalEntityEnum entity, int state);
    private delegate ElementCommands.CommandResult ComputeHandler(CarriageSprite element, GlobalEntityEnum entity, int state);
}
