/*
 * Fluent text-building contract that extends IChainable. The append, prefix, wrap, format and
 * insert methods return IChainable so calls can be chained. Build ends the chain with a
 * ChainResult, and one overload also takes a separator.
 */
namespace AircraftSystems
{
	internal interface IChainBuilder : IChainable
	{
		IChainable AppendText(string text);

		IChainable AppendLine(string text);

		IChainable Prefix(string text);

		IChainable Suffix(string text);

		IChainable Trim(string text);

		IChainable Format(string format, string arg0, string arg1);

		IChainable Embed(string text, string arg0, string arg1, string arg2);

		IChainable Wrap(string text, string wrapper);

		ChainResult Build(string text);

		ChainResult Build(string text, string separator);

		IChainable Insert(string text, string arg0);

		IChainable Insert(string text, string arg0, string arg1);
	}
}
