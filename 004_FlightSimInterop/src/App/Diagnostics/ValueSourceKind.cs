namespace App.Diagnostics
{
    /// <summary>
    /// Values are explicit and should stay stable wherever they are stored as numbers.
    /// </summary>
    internal enum ValueSourceKind
    {
        Cookie = 0,
        GetOrPost = 1,
        UrlSegment = 2,
        HttpHeader = 3,
        RequestBody = 4,
        QueryString = 5,
        QueryStringWithoutEncode = 6
    }
}
