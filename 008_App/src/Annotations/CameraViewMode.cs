/*
 * Camera view modes with implicit values 0 to 3, so NONE is the default.
 */
namespace Annotations
{
	internal enum CameraViewMode
	{
		NONE,
		IR,
		IR_BLACK_HOT,
		GDATA
	}
}
