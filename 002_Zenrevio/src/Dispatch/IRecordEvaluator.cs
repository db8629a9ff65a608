/*
 * Work item evaluating a typed value from a source into an OfferResponse.
 */
namespace Dispatch
{
    internal interface IRecordEvaluator<in T>
        : IWorkItem
    {
        OfferResponse Evaluate(EvaluationContext context, T value, EvaluationSource<T> source, bool enabled);
    }
}
