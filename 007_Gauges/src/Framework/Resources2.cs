using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Gauges
{
    /// <summary>
    /// The pictures and fonts the displays draw with. No artwork ships with the source, so each
    /// bitmap is a blank (transparent) placeholder of the size the code crops from it, and each
    /// font is a blank placeholder font of the family name the code looks up (res/*.ttf, embedded).
    /// </summary>
    internal static class Resources2
    {
        private static Bitmap Blank(ref Bitmap field, int width, int height)
        {
            return field ?? (field = new Bitmap(width, height, PixelFormat.Format32bppArgb));
        }

        private static byte[] Font(string name)
        {
            using (Stream stream = typeof(Resources2).Assembly.GetManifestResourceStream("Gauges." + name + ".ttf"))
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }

        internal static byte[] _737digi { get { return Font("737digi"); } }
        internal static byte[] font { get { return Font("font"); } }
        internal static byte[] classic_digital { get { return Font("classic_digital"); } }

        internal static Bitmap FPTCaptain { get { return Blank(ref FPTCaptain_, 3840, 2160); } }
        private static Bitmap FPTCaptain_;
        internal static Bitmap FPTFO { get { return Blank(ref FPTFO_, 3840, 2160); } }
        private static Bitmap FPTFO_;
        internal static Bitmap FPTMiddle { get { return Blank(ref FPTMiddle_, 3840, 2160); } }
        private static Bitmap FPTMiddle_;
        internal static Bitmap OVH_Gauges { get { return Blank(ref OVH_Gauges_, 2775, 1630); } }
        private static Bitmap OVH_Gauges_;
        internal static Bitmap RDMI_graphics { get { return Blank(ref RDMI_graphics_, 1103, 1659); } }
        private static Bitmap RDMI_graphics_;
        internal static Bitmap VorAdf { get { return Blank(ref VorAdf_, 955, 1376); } }
        private static Bitmap VorAdf_;
        internal static Bitmap _737_engine_classic { get { return Blank(ref _737_engine_classic_, 1024, 1024); } }
        private static Bitmap _737_engine_classic_;
        internal static Bitmap brake_pressure_collected { get { return Blank(ref brake_pressure_collected_, 1415, 600); } }
        private static Bitmap brake_pressure_collected_;
        internal static Bitmap chronos { get { return Blank(ref chronos_, 1685, 713); } }
        private static Bitmap chronos_;
        internal static Bitmap classic_overlays { get { return Blank(ref classic_overlays_, 193, 70); } }
        private static Bitmap classic_overlays_;
        internal static Bitmap flaps0000 { get { return Blank(ref flaps0000_, 1320, 1017); } }
        private static Bitmap flaps0000_;
        internal static Bitmap flaps0001 { get { return Blank(ref flaps0001_, 1320, 1017); } }
        private static Bitmap flaps0001_;
        internal static Bitmap flaps0002 { get { return Blank(ref flaps0002_, 1320, 1017); } }
        private static Bitmap flaps0002_;
        internal static Bitmap flaps0003 { get { return Blank(ref flaps0003_, 1320, 1017); } }
        private static Bitmap flaps0003_;
        internal static Bitmap flaps0004 { get { return Blank(ref flaps0004_, 1320, 1017); } }
        private static Bitmap flaps0004_;
        internal static Bitmap flaps0005 { get { return Blank(ref flaps0005_, 1320, 1017); } }
        private static Bitmap flaps0005_;
        internal static Bitmap flaps0006 { get { return Blank(ref flaps0006_, 1320, 1017); } }
        private static Bitmap flaps0006_;
        internal static Bitmap flaps0007 { get { return Blank(ref flaps0007_, 1320, 1017); } }
        private static Bitmap flaps0007_;
        internal static Bitmap flaps0008 { get { return Blank(ref flaps0008_, 1320, 1017); } }
        private static Bitmap flaps0008_;
        internal static Bitmap fuel_gauges_classic { get { return Blank(ref fuel_gauges_classic_, 1469, 1097); } }
        private static Bitmap fuel_gauges_classic_;
        internal static Bitmap isfd_map { get { return Blank(ref isfd_map_, 661, 1216); } }
        private static Bitmap isfd_map_;
        internal static Bitmap knobmap_supermip { get { return Blank(ref knobmap_supermip_, 3073, 1403); } }
        private static Bitmap knobmap_supermip_;
        internal static Bitmap speedindicator { get { return Blank(ref speedindicator_, 1243, 559); } }
        private static Bitmap speedindicator_;
        internal static Bitmap spoiler0000 { get { return Blank(ref spoiler0000_, 840, 750); } }
        private static Bitmap spoiler0000_;
        internal static Bitmap spoiler0001 { get { return Blank(ref spoiler0001_, 840, 750); } }
        private static Bitmap spoiler0001_;
        internal static Bitmap spoiler0002 { get { return Blank(ref spoiler0002_, 840, 750); } }
        private static Bitmap spoiler0002_;
        internal static Bitmap spoiler0003 { get { return Blank(ref spoiler0003_, 840, 750); } }
        private static Bitmap spoiler0003_;
        internal static Bitmap spoiler0004 { get { return Blank(ref spoiler0004_, 840, 750); } }
        private static Bitmap spoiler0004_;
        internal static Bitmap spoiler0005 { get { return Blank(ref spoiler0005_, 840, 750); } }
        private static Bitmap spoiler0005_;
        internal static Bitmap standby_compas { get { return Blank(ref standby_compas_, 2679, 640); } }
        private static Bitmap standby_compas_;
        internal static Bitmap standby_elements { get { return Blank(ref standby_elements_, 983, 974); } }
        private static Bitmap standby_elements_;
        internal static Bitmap terrainmap { get { return Blank(ref terrainmap_, 144, 48); } }
        private static Bitmap terrainmap_;
        internal static Bitmap throttle0000 { get { return Blank(ref throttle0000_, 1121, 692); } }
        private static Bitmap throttle0000_;
        internal static Bitmap throttleBase { get { return Blank(ref throttleBase_, 1320, 1080); } }
        private static Bitmap throttleBase_;
        internal static Bitmap throttleBasePB { get { return Blank(ref throttleBasePB_, 1320, 1080); } }
        private static Bitmap throttleBasePB_;
        internal static Bitmap trimpile0000 { get { return Blank(ref trimpile0000_, 1242, 603); } }
        private static Bitmap trimpile0000_;
    }
}
