/*
 * A visitor that receives one VisitContext per call to Visit.
 */
namespace CduClient;

internal interface IVisitor
{
	void Visit(VisitContext context);
}
