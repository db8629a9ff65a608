/*
 * Access bits, one per module type, from 0x1 up to 0x2000.
 */
namespace Interop
{
	internal enum ModuleAccess
	{
		/// <summary>
		/// Each member is a separate bit, so values combine with OR, for example access_IO |
		/// access_Encoders = 0x101.
		/// </summary>
		access_IO = 1,
		access_analogIn = 2,
		access_PWMOut = 4,
		access_MatrixKB = 8,
		access_I2CMatrixKB = 0x10,
		access_I2CMatrixKBLED = 0x20,
		access_LEDMatrix = 0x40,
		access_PoExtBus = 0x80,
		access_Encoders = 0x100,
		access_Counters = 0x200,
		access_LCD = 0x400,
		access_Sensors = 0x800,
		access_PoIL = 0x1000,
		access_PoILcore = 0x2000
	}
}
