/*
 * Keeps one shared palette: static colors and matching solid brushes that any code can read, while
 * only members of this class can assign them.
 */
using System.Drawing;
using System.Xml.Linq;
using ColorBrush = System.Drawing.SolidBrush;

namespace EldaVo
{
	class DisplayColor
	{
		private static XElement configElement;

		/// <summary>
		/// Because these are static, every reader sees the same palette values, and a change made
		/// here shows up in all later drawing.
		/// </summary>
		public static Color green { get; private set; }
		public static Color gray { get; private set; }
		public static Color orange { get; private set; }
		public static Color blue { get; private set; }
		public static Color darkBlue { get; private set; }
		public static Color darkGray { get; private set; }
		public static Color red { get; private set; }
		public static Color attitudeSky { get; private set; }
		public static Color attitudeGround { get; private set; }
		public static Color magenta { get; private set; }
		public static Color gaugeGray { get; private set; }
		public static Color gaugeLineGray { get; private set; }
		public static Color tftBackground { get; private set; }
		public static Color cyan { get; private set; }
		public static Color yellow { get; private set; }

		/// <summary>
		/// These brushes are shared objects, so a caller that disposed one would break drawing for
		/// every other caller using it.
		/// </summary>
		public static ColorBrush grayBrush { get; private set; }
		public static ColorBrush greenBrush { get; private set; }
		public static ColorBrush orangeBrush { get; private set; }
		public static ColorBrush yellowBrush { get; private set; }
		public static ColorBrush redBrush { get; private set; }
		public static ColorBrush blueBrush { get; private set; }
		public static ColorBrush darkGrayBrush { get; private set; }
		public static ColorBrush cyanBrush { get; private set; }
		public static ColorBrush attitudeSkyBrush { get; private set; }
		public static ColorBrush attitudeGroundBrush { get; private set; }
		public static ColorBrush magentaBrush { get; private set; }
		public static ColorBrush gaugeGrayBrush { get; private set; }
		public static ColorBrush tftBackgroundBrush { get; private set; }
	}
}
