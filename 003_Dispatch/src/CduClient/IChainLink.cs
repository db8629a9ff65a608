/*
 * Chain takes a next link and returns an IChainLink, so calls can be strung together.
 */
namespace CduClient;

internal interface IChainLink
{
	IChainLink Chain(IChainLink next);
}
