/*
 * Three extension modes numbered 0 to 2: pure, FS-extended and GalbeRia-extended.
 */
namespace Dispatch
{
	public enum ExtensionMode
	{
		Pure,
		FSExtended,
		GalbeRiaExtended
	}
}
