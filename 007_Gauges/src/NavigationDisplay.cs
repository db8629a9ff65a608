/*
 * Declares the shared fields of a sealed partial display class derived from DisplayBase; the
 * class's other partial parts hold its behaviour. The fields cover dial geometry, animation and
 * threshold numbers, colours and text, state flags, navigation data from ObdeTro, and cached
 * GraphicsPath shapes grouped under the Radar region.
 */
#region Using Directives

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

using ObdeTro;

#endregion

namespace Gauges
{
    internal sealed partial class NavigationDisplay : DisplayBase
    {
        #region Fields

        /// <summary>
        /// The numeric fields from here down start at 0, which is also the default value a double
        /// field gets without an initializer.
        /// </summary>
        private double startAngle = 0;

        private double endAngle = 0;

        private double sweepAngle = 0;

        private double minValue = 0;

        private double maxValue = 0;

        private double centerX = 0;

        private double centerY = 0;

        private double radius = 0;

        private double innerRadius = 0;

        private double outerRadius = 0;

        private double tickSpacing = 0;

        private double tickLength = 0;

        private double labelOffset = 0;

        private double needleLength = 0;

        private double needleWidth = 0;

        private double hubRadius = 0;

        private double bezelWidth = 0;

        private double glassOpacity = 0;

        private double shadowOffset = 0;

        private double shadowBlur = 0;

        private double gaugeScale = 0;

        private double currentValue = 0;

        private double targetValue = 0;

        private double smoothingFactor = 0;

        private double lastUpdateTime = 0;

        private double animationStep = 0;

        private double animationSpeed = 0;

        private double warningThreshold = 0;

        private double alarmThreshold = 0;

        /// <summary>
        /// No initializer, so this array is null until some other code assigns it; the same holds
        /// for the other array fields here.
        /// </summary>
        private double[] needleTipValues;

        private bool isAntialiased = false;

        private bool isAnimated = false;

        private bool isRounded = false;

        /// <summary>
        /// new Color() is the default Color value, equal to Color.Empty, so IsEmpty is true until a
        /// real colour is assigned.
        /// </summary>
        internal Color needleColor = new Color();

        internal Color bezelColor = new Color();

        internal string titleText;

        internal string unitLabel;

        internal string RoseModeTitle;

        internal string ArcModeTitle;

        internal string fontName;

        internal string altText;

        internal string tooltipText;

        internal string statusText;

        internal double LeftBearing = 0;

        internal double RightBearing = 0;

        internal double Altitude = 0;

        /// <summary>
        /// A bool field with no initializer defaults to false, as do the other uninitialized flags
        /// below.
        /// </summary>
        internal bool HideAltitudeLine;

        private bool isDirty;

        private bool isAnimating;

        private bool isHovered;

        private bool isPressed;

        private bool isEnabled;

        private bool isInitialized;

        private bool isSelected;

        private bool isFocused;

        private bool isLocked;

        private bool isReversed = false;

        private bool hasAlarm = false;

        private bool isCompact = false;

        internal bool IsToWaypoint;

        internal bool GsArmed;

        private MapRenderer routeRenderer;

        public bool TcasVisible;

        /// <summary>
        /// Typed as CockpitPanelBase and internal, so other classes in the same assembly can set
        /// it.
        /// </summary>
        internal CockpitPanelBase Painter;

        internal double Deviation;

        internal string[] Labels;

        /// <summary>
        /// The type is written with its ObdeTro namespace even though that namespace is already
        /// imported at the top of the file.
        /// </summary>
        internal ObdeTro.RouteData Route;

        internal double[] tickValues;

        public bool ShowTraffic;

        private double[] needlePoints;

        private double[] bezelPoints;

        private bool[] tickVisible;

        #region Radar

        /// <summary>
        /// Each GraphicsPath field is null until assigned; GraphicsPath implements IDisposable
        /// because it wraps a GDI+ object.
        /// </summary>
        private GraphicsPath arcPathNormal;

        private GraphicsPath arcPathMap;

        private GraphicsPath GlideSlopeDiamondPath;

        private GraphicsPath glassPath;

        private GraphicsPath coursePointerPath;

        private GraphicsPath Selector1Path;

        private GraphicsPath Selector1OffsetPath;

        private GraphicsPath Selector2Path;

        private GraphicsPath Selector2OffsetPath;

        private GraphicsPath trackBugPath;

        private GraphicsPath alarmArcPath;

        private GraphicsPath backgroundPath;

        private GraphicsPath gsDeviationPath;

        private GraphicsPath arcClipPath;

        private GraphicsPath innerPath;

        private GraphicsPath outerPath;

        private GraphicsPath fillPath;

        private GraphicsPath clipPath;

        private GraphicsPath northArrowPath;


        public bool IncludeProfileData;

        public bool HideSymbols = false;

        /// <summary>
        /// As a const, this 6.0f stroke width is fixed when the code is compiled and is shared by
        /// every instance.
        /// </summary>
        private const float DefaultStrokeWidth = 6.0f;

        private double lastValue;

        private bool hasExcessData;


        #endregion
        #endregion
    }
}
