// Stands in for the Galberia IO library's command types (namespace IOHardware), which no registry
// serves: only the members the code calls. Nothing here talks to a device.
namespace IOHardware
{
    /// <summary>A named text command for the Galberia IO core.</summary>
    public class GalberiaStringCommandDefinition
    {
        public GalberiaStringCommandDefinition(string name, string value)
        {
        }
    }

    /// <summary>The Galberia IO core that takes commands.</summary>
    public interface IGalberiaCore
    {
        void SendCommand(GalberiaStringCommandDefinition command);
    }
}
