/*
 * Builds a string label for a CookieEntry, on top of two base interfaces.
 */
namespace App.Sequences;
internal interface ILabelProvider : IProviderBase, IServiceResolver
{
	string GetLabel(CookieEntry entry);
}
