/// <summary>
/// Turns an untyped web response into a typed one by carrying its fields over to a new generic
/// response object.
/// </summary>
static class StateExtensions {
    /// <summary>
    /// T0 only sets the result type; this method does not parse Content into it.
    /// </summary>
    public static IWebResponse<T0> CopyToTargetState<T0>(this IWebResponse response) {
        // Each of the thirteen listed properties is assigned from the source, and any property not
        // listed is left as the new object sets it.
        return new WebResponse<T0> {
            ContentEncoding = response.ContentEncoding,
            ContentLength = response.ContentLength,
            ReasonPhrase = response.ReasonPhrase,
            Headers = response.Headers,
            Error = response.Error,
            Title = response.Title,
            Cookies = response.Cookies,
            Content = response.Content,
            RawBytes = response.RawBytes,
            RequestUri = response.RequestUri,
            MediaType = response.MediaType,
            StatusCode = response.StatusCode,
            ErrorMessage = response.ErrorMessage,
        };
    }
}
