/*
 * Exposes a read-only string Label for items that carry a name.
 */
using CduClient;

namespace CduClient;

internal interface INamedItem
{
	string Label { get; }
}
