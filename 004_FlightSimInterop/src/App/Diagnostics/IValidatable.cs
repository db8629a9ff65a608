namespace App.Diagnostics {
    /// <summary>
    /// Returns whether the instance is currently valid.
    /// </summary>
    internal interface IValidatable {
        bool IsValid();
    }
}
