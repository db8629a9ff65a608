/*
 * Lets callers set a maximum degree of parallelism through one method.
 */
using System.Diagnostics.CodeAnalysis;

namespace CduClient
{
    internal interface IParallelismLimiter
    {
        void SetMaxDegree(int degree);
    }
}
