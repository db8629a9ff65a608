/// <summary>
/// Timeline of ThrustSettings whose SetLabel override discards any label given.
/// </summary>
internal class ProfileSettings : Timeline<ThrustSettings>
{
    public override void SetLabel(string c)
    {
    }
}
