using GalveVio;

/// <summary>
/// All three viewpoints start at zero in every component until assigned.
/// </summary>
public class CameraPovXmlSerializer
{
    public GalveVio.CameraPov CurrentPov = new GalveVio.CameraPov(0, 0, 0, 0, 0, 0);
    public GalveVio.CameraPov SavedPov = new GalveVio.CameraPov(0, 0, 0, 0, 0, 0);
    public GalveVio.CameraPov DefaultPov = new GalveVio.CameraPov(0, 0, 0, 0, 0, 0);
}
