/// <summary>
/// Base of CockpitSettings: the cockpit setup profiles the SDK names, stores, deletes and loads
/// (AircraftController's system.config.cockpitSetup.* properties).
/// </summary>
internal abstract class ICockpitSettings
{
    /// <summary>
    /// Stays null until an implementation assigns it.
    /// </summary>
    protected static ICockpitSettings current;

    public static ICockpitSettings Instance
    {
        get { return current; }
    }

    public abstract string GetDisplayName();

    public abstract void SetSetting(string k);

    public abstract void LoadProfile(string profileName);

    public abstract void RemoveSetting(string k);
}
