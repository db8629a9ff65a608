/*
 * Image modes numbered 0 to 3, with NONE as the zero default.
 */
namespace Aircraft_Systems
{
    internal enum CameraImageMode
    {
        NONE = 0,
        IR = 1,
        IR_BLACK_HOT = 2,
        GDATA = 3,
    }
}
