using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;
using CyvoTor;

namespace AlteLin
{
    /// <summary>
    /// Defines an interface for airliner modules.
    /// </summary>
    public interface IHardwareModule
    {
        string ModuleName { get; }

        string ModuleDescription { get; }

        string ModuleCategory { get; }

        /// <summary>
        /// Creates a new hardware provider implementation for the specified instance.
        /// </summary>
        IHardwareImplementor createImplementor(int instance);

        /// <summary>
        /// Loads the configuration data.
        /// </summary>
        void loadConfig(XElement element);

        /// <summary>
        /// Creates the configuration data.
        /// </summary>
        /// <returns>The configuration data.</returns>
        IEnumerable<XElement> createConfig();

        /// <summary>
        /// Updates the configuration from the controls.
        /// </summary>
        /// <returns><see langword="true"/> if the configuration has changed; <see langword="false"/> otherwise.</returns>
        bool updateFromControls();

        /// <summary>
        /// Creates the controls to control the options.
        /// </summary>
        /// <param name="instance">The hardware instance (starting at <c>0</c>).</param>
        /// <returns>An array of <see cref="Control"/>s.</returns>
        Control[] getControls(int instance);

        /// <summary>
        /// Determines which gate selector the specified <paramref name="entry"/> requires.
        /// </summary>
        /// <param name="entry">The hardware entry.</param>
        /// <returns>The kind of gate selector used for the port configuration.</returns>
        CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry entry);

        /// <summary>
        /// Determines whether the specified <paramref name="address"/> supports the I/O element <paramref name="type"/>.
        /// </summary>
        /// <param name="address">The hardware address.</param>
        /// <param name="type">The I/O element type.</param>
        /// <returns><see langword="true"/> if the combination is supported; <see langword="false"/> otherwise.</returns>
        bool CanBind(HardwareAddress address, IOElementType type);

        /// <summary>
        /// Reports whether the address already has a binding.
        /// </summary>
        bool IsBound(HardwareAddress address);

        /// <summary>
        /// Gets the name of the pin.
        /// </summary>
        /// <param name="output">If set to <c>true</c>, the pin is meant to be an output; otherwise <c>false</c>.</param>
        /// <param name="pin">The pin identifier; zero-based.</param>
        /// <param name="type">The I/O element type.</param>
        string GetElementLabel(bool output, int pin, IOElementType type);

        /// <summary>
        /// Generates alternative port configurations.
        /// </summary>
        /// <param name="entry">The current entry.</param>
        /// <param name="output">If set to <see langword="true"/>, the port must be an output; otherwise it must be an input.</param>
        /// <param name="type">The I/O element type.</param>
        IEnumerable<PortOption> GetPortOptions(HardwareEntry entry, bool output, IOElementType type);

        /// <summary>
        /// Returns the module to its initial state.
        /// </summary>
        void Reset();
    }
}
