/*
 * Fluent node that can subscribe other nodes and map one string to another.
 */
namespace App.Sequences;
internal interface IMessageHandler : IFluentNode
{
	void Subscribe(IFluentNode node);

	string Translate(string text);
}
