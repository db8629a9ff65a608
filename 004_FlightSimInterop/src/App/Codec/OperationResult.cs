/*
 * Two outcomes; Failed is zero, so an unset value reads as failure.
 */
namespace App.Codec
{
    enum OperationResult
    {
        Failed,
        Succeeded
    }
}
