/*
 * Defines a text label panel element in one of four colours and two sizes. A static constructor
 * builds shared brushes, a centred format and six background crops: three small ones from OnImage
 * and three large ones from OffImage. Every instance constructor ends in the seven-argument one,
 * with yellow, no linked entity and small size as the defaults. That constructor picks the hit
 * area, shadow brush, text brush and background image. Setting a value, activating, drawing and
 * CreateAt each call a delegate fetched from Module1.Invoke by number.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using ObdeTro;

class StationLabel : PanelElement
{
    /// <summary>
    /// White has no case of its own in either constructor switch and takes the defaults.
    /// </summary>
    public enum LabelColor
    {
        Yellow,
        Blue,
        White,
        Green
    }

    String text;
    Rectangle imageBounds;
    internal static Font SmallFont = new Font("Tahoma", 13, FontStyle.Regular, GraphicsUnit.Pixel);
    internal static Font LargeFont = new Font("Tahoma", 17, FontStyle.Regular, GraphicsUnit.Pixel);
    System.Drawing.Brush inactiveBrush;
    Brush textBrush;
    Brush shadowBrush;
    static StringFormat centeredFormat;
    Bitmap currentImage;
    internal static Brush GreenBrush;
    internal static Brush OrangeBrush;
    internal static Brush BlueBrush;
    /// <summary>
    /// Null unless a constructor taking a linked entity supplied one.
    /// </summary>
    Nullable<GlobalEntityEnum> linkedEntity;
    static Bitmap smallGreenImage;
    static Bitmap smallYellowImage;
    static Bitmap smallBlueImage;
    static Bitmap largeGreenImage;
    static Bitmap largeYellowImage;
    static Bitmap largeBlueImage;
    bool isLarge;

    static StationLabel()
    {
        centeredFormat = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

        GreenBrush = new SolidBrush(Color.FromArgb(0, 216, 0));
        BlueBrush = new SolidBrush(Color.FromArgb(159, 224, 254));
        OrangeBrush = new SolidBrush(Color.FromArgb(255, 114, 0));

        smallGreenImage = PanelView.OnImage.Clone(new Rectangle(7, 11, 80, 32),
            PanelView.OnImage.PixelFormat);
        smallYellowImage = PanelView.OnImage.Clone(new Rectangle(7, 43, 80, 32),
            PanelView.OnImage.PixelFormat);
        smallBlueImage = PanelView.OnImage.Clone(new Rectangle(7, 75, 80, 32),
            PanelView.OnImage.PixelFormat);

        // The large crops come from OffImage but take OnImage's pixel format, and they are 110x46
        // against 80x32 for the small ones.
        largeGreenImage = PanelView.OffImage.Clone(new Rectangle(354, 432, 110, 46),
            PanelView.OnImage.PixelFormat);
        largeYellowImage = PanelView.OffImage.Clone(new Rectangle(354, 477, 110, 46),
            PanelView.OnImage.PixelFormat);
        largeBlueImage = PanelView.OffImage.Clone(new Rectangle(354, 522, 110, 46),
            PanelView.OnImage.PixelFormat);
    }

    internal StationLabel(String text, int x, int y, GlobalEntityEnum entity, GlobalEntityEnum linked)
        : this(text, x, y, LabelColor.Yellow, entity, new Nullable<GlobalEntityEnum>(linked))
    {
    }
    internal StationLabel(string text, int x, int y, GlobalEntityEnum entity)
        : this(text, x, y, LabelColor.Yellow, entity, (GlobalEntityEnum?)null) { }
    /// <summary>
    /// willResizeToFit is passed on as the large argument, so true selects the 110x46 background
    /// and hit area.
    /// </summary>
    internal StationLabel(string text, int x, int y, GlobalEntityEnum entity, bool willResizeToFit)
        : this(text, x, y, LabelColor.Yellow, entity, null, willResizeToFit) { }
    internal StationLabel(string text, int x, int y, LabelColor color, GlobalEntityEnum entity)
        : this(text, x, y, color, entity, (GlobalEntityEnum?)null) { }
    internal StationLabel(String text, int x, int y,
        LabelColor color, GlobalEntityEnum entity,
        Nullable<GlobalEntityEnum> linkedEntity) : this(text, x, y, color, entity, linkedEntity, false) { }
    internal StationLabel(String text, int x, int y, LabelColor color,
        GlobalEntityEnum entity, bool large)
        : this(text, x, y, color, entity, null, large) { }
    /// <summary>
    /// The base bounds are always 80x35 whatever the size; only the hit area and imageBounds follow
    /// the 110x46 or 80x32 choice.
    /// </summary>
    internal StationLabel(String text, int x, int y,
        LabelColor color, GlobalEntityEnum entity, Nullable<GlobalEntityEnum> linkedEntity, bool large)
        : base(entity, new Rectangle(x, y, 80, 35))
    {
        this.text = text;
        int width = large ? 110 : 80, height = large ? 46 : 32;
        isLarge = large;
        this.linkedEntity = linkedEntity;
        hitAreas.Add(new Rectangle(x, y, width, height));
        imageBounds = new Rectangle(0, 0, width, height);
        inactiveBrush = Brushes.Gray;
        // The shadow is green for Green, yellow for Yellow, and white for Blue, White or any other
        // value.
        switch (color)
        {
            case LabelColor.Green:
                shadowBrush = Brushes.Green;
                break;
            case LabelColor.Yellow:
                shadowBrush = Brushes.Yellow;
                break;
            case LabelColor.Blue:
            default:
                shadowBrush = Brushes.White;
                break;
        }
        // White falls to default, which gives it a white text brush and leaves currentImage null,
        // so a White label has no background bitmap.
        switch (color)
        {
            case LabelColor.Green:
                currentImage = large ? largeGreenImage : smallGreenImage;
                textBrush = GreenBrush;
                break;
            case LabelColor.Yellow:
                currentImage = large ? largeYellowImage : smallYellowImage;
                textBrush = OrangeBrush;
                break;
            case LabelColor.Blue:
                currentImage = large ? largeBlueImage : smallBlueImage;
                textBrush = BlueBrush;
                break;
            default:
                textBrush = Brushes.White;
                break;
        }
    }

    /// <summary>
    /// The catch rethrows unchanged, so handler exceptions reach the caller.
    /// </summary>
    internal override void SetValue(int value)
    {
        try
        {
            ((SetHandler)Module1.Invoke(73))(this, value);
        }
        catch { throw; }
    }
    internal override void Activate()
    {
        try
        {
            ((RefreshHandler)Module1.Invoke(74))(this);
        }
        catch { throw; }
    }
    internal override void Draw(Graphics g)
    {
        try
        {
            ((PaintHandler)Module1.Invoke(75))(this, g);
        }
        catch { throw; }
    }

    /// <summary>
    /// Returns whatever label the fetched handler produces for I, with this label passed as the
    /// handler's first argument.
    /// </summary>
    internal StationLabel CreateAt(int I)
    {
        try
        {
            return ((SelectHandler)Module1.Invoke(76))(this, I);
        }
        catch { throw; }
    }

    private delegate void SetHandler(StationLabel element, int value);
    private delegate void RefreshHandler(StationLabel element);
    private delegate void PaintHandler(StationLabel element, Graphics g);
    private delegate StationLabel SelectHandler(StationLabel element, int value);
}
