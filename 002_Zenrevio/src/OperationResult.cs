using System;

internal class OperationResult
    {
    public bool IsActive { get; private set; }

    private OperationResult()
        {
        }

    /// <summary>
    /// Only the flag is stored in the result.
    /// </summary>
    public static OperationResult Create(bool value, string message, Exception exception = null)
        {
        return new OperationResult
            {
            IsActive = value
            };
        }
    }
