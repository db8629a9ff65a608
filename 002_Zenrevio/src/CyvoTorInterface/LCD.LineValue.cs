// The half of LCD that is in no source file: written from its callers.
namespace CyvoTorInterface
{
	public partial class LCD
	{
		/// <summary>
		/// The number the display shows in line index (-1, blank, when it has no such line); factor
		/// gives that line's decimals.
		/// </summary>
		private double Value(int index, out int factor)
		{
			factor = index < Settings.decimals.Length ? Settings.decimals[index] : 0;
			return Settings.getNumerical(index, false);
		}
	}
}
