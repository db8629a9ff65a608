/*
 * Brush of type Texture carrying a bitmap and a wrap mode, both set once in the constructor and
 * read-only afterwards.
 */
namespace TorviTix {
    public class RemoteTextureBrush : RemoteBrush {
        public RemoteWrapMode WrapMode { get; }
        public RemoteBitmap Image { get; }

        public RemoteTextureBrush(RemoteBitmap image, RemoteWrapMode wrapMode) : base(BrushType.Texture) {
            WrapMode = wrapMode;
            Image = image;
        }
    }
}
