namespace App.Diagnostics
{
    /// <summary>
    /// Numbering starts at 1, so default(StatusLight) is 0 and matches no named member.
    /// </summary>
    internal enum StatusLight
    {
        Green = 1,
        Amber,
        Red,
        None
    }
}
