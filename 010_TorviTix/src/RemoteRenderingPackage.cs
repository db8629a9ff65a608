/*
 * Plain container holding one list per resource kind plus the display operations. Setters are
 * internal, so only code in this assembly can replace the lists.
 */
using System.Collections.Generic;

namespace TorviTix {
    public class RemoteRenderingPackage {
        public List<RemotePen> Pens { get; internal set; }
        public List<RemoteBrush> Brushes { get; internal set; }
        public List<RemoteFontRaw> Fonts { get; internal set; }
        public List<RemoteFontFamily> FontFamilies { get; internal set; }
        public List<byte[]> Images { get; internal set; }
        public List<RemoteGraphicsPath> Paths { get; internal set; }
        public List<RemoteStringFormat> Formats { get; internal set; }
        public List<DisplayOperation> Operations { get; internal set; }
    }
}
