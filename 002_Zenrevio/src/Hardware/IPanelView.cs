/// <summary>
/// A hardware driver as the hardware list sees it (its drivers: SimIO, Matrix Orbital, the EHID
/// client ...): whether it is running, the panel power and backlight it passes on, and its stop.
/// </summary>
public interface IPanelView
{
    bool IsActive();

    void SetPowered(bool powered);

    void SetBacklight(bool backlight);

    void Shutdown();
}
