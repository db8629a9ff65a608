using System.Collections.Generic;
using System.IO;

namespace ZenreVio
{
    /// <summary>
    /// The USB HID boards' registry: a driver registers a board type by name, vendor id and product
    /// id with a connect and a disconnect handler (CloseView.ViewResource), and each connected board
    /// is a TemplateConverter over the device's stream. The device search that raises the handlers
    /// is in no source, so no board connects.
    /// </summary>
    internal class ContextDictionary
    {
        public delegate void ServerTree(TemplateConverter connection);

        public delegate void RegistryCollection(TemplateConverter connection);

        public static ContextDictionary CloseView { get; } = new ContextDictionary();

        private readonly List<Registration> registrations = new List<Registration>();

        /// <summary>Registers a board type: its name, vendor id ("vid_....") and product id ("pid_....").</summary>
        public void ViewResource(string name, string vendorId, string productId, ServerTree connected, RegistryCollection disconnected)
        {
            lock (registrations)
            {
                registrations.Add(new Registration { Name = name, VendorId = vendorId, ProductId = productId, Connected = connected, Disconnected = disconnected });
            }
        }

        private class Registration
        {
            public string Name;
            public string VendorId;
            public string ProductId;
            public ServerTree Connected;
            public RegistryCollection Disconnected;
        }

        /// <summary>One connected board: its stream, the frames written to it and the handler of its reports.</summary>
        internal class TemplateConverter
        {
            public delegate void ToolboxInvoker(byte[] report);

            internal ToolboxInvoker Receiver { get; private set; }

            public TemplateConverter(FileStream stream)
            {
                SortDeployment = stream;
            }

            public FileStream SortDeployment { get; }

            /// <summary>Sets the handler that gets each report the board sends.</summary>
            public void CheckActivator(ToolboxInvoker handler)
            {
                Receiver = handler;
            }

            /// <summary>Writes one frame to the board.</summary>
            public void ToggleProject(byte[] frame)
            {
                SortDeployment.Write(frame, 0, frame.Length);
                SortDeployment.Flush();
            }
        }
    }
}
