/*
 * Exposes a readable and writable string Label.
 */
namespace Dispatch
{
	interface IRemoteLabel
	{
		string Label
		{
			get; set;
		}
	}
}
