namespace App.Diagnostics
{
    /// <summary>
    /// Raised with ChangeEventArgs that describe the change.
    /// </summary>
    internal delegate void EventRaisedHandler(object sender, ChangeEventArgs e);

}
