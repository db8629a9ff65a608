/*
 * Two-way outcome; COMPLETED is 0, so a default value reads as completed.
 */
namespace App.Sequences
{
    internal enum OperationResult
    {
        COMPLETED,
        FAILED
    }
}
