/*
 * Pushes a menu panel's state to connected clients and turns CDU page path nodes into XML text
 * elements. The constructor resets the client flags through static ClientConnection setters, hooks
 * each panel event to forward one panel property, then starts a background listener thread. Each
 * new ClientConnection joins a shared static list and is sent the cached state elements and the
 * last message before its read thread starts.
 */
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using System.Collections.Generic;

namespace Dispatch
{
    partial class TerminalSession
    {
        private int portNumber;
        private MenuPanel controls;

        /// <summary>
        /// Static and overwritten by every constructor call, so it refers to the most recently
        /// created session.
        /// </summary>
        internal static TerminalSession activeInstance;

        internal TerminalSession(ConnectionSettings settings, MenuPanel panel)
        {
            activeInstance = this;
            controls = panel;
            portNumber = settings.OptionalId.Value;
            // Puts all six client flags into a known starting state before any panel event handler
            // can change them.
            ClientConnection.SetEcho(false); ClientConnection.SetLocalEcho(false); ClientConnection.SetCursorVisible(true); ClientConnection.SetWrap(false); ClientConnection.SetBlink(false); ClientConnection.SetTitle("");
            // Each handler reads the panel property at the moment the event fires and forwards
            // that value, so clients follow the panel's current state.
            panel.Scrolled += delegate { ClientConnection.SetLocalEcho(panel.IsReadOnly); };
            panel.Closed += delegate { OnPanelClosed(); };
            panel.Opened += delegate { OnPanelOpened(); };
            panel.Changed += delegate { ClientConnection.SetWrap(panel.IsOnline); };
            panel.Refreshed += delegate { ClientConnection.SetEcho(panel.HasTitle); };
            panel.VisibilityChanged += delegate { ClientConnection.SetCursorVisible(panel.IsVisible); };
            panel.Loaded += delegate { ClientConnection.SetBlink(panel.IsInteractive); };
            // Started last, after the handlers are attached; as a background thread it does not
            // keep the process alive.
            new Thread(ListenLoop) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Recursive. A recognised name wraps the prefix and all descendant output in one text
        /// element with a size or color attribute. An unrecognised name leaves element null, so its
        /// prefix and children are passed up flattened into the caller. For example, "CY" with
        /// prefix "ABC" yields a cyan text element holding a CDATA "ABC".
        /// </summary>
        private IEnumerable<XNode> BuildNodes(CduPage.PathNode node)
        {
            XElement element = null;
            // A zero-length node yields nothing, and its children are skipped as well.
            if (node.Length == 0)
                yield break;
            if (node.Name == "L")
            {
                element = new XElement("text", new XAttribute("size", "large"));
            }
            else if (node.Name == "S")
            {
                element = new XElement("text", new XAttribute("size", "small"));
            }
            else if (node.Name == "1" || node.Name == "CY")
            {
                element = new XElement("text", new XAttribute("color", "cyan"));
            }
            else if (node.Name == "2" || node.Name == "GR")
            {
                element = new XElement("text", new XAttribute("color", "green"));
            }
            else if (node.Name == "3" || node.Name == "MG")
            {
                element = new XElement("text", new XAttribute("color", "magenta"));
            }
            else if (node.Name == "4" || node.Name == "RD")
            {
                element = new XElement("text", new XAttribute("color", "red"));
            }
            else if (node.Name == "5" || node.Name == "BL")
            {
                element = new XElement("text", new XAttribute("color", "blue"));
            }
            else if (node.Name == "6" || node.Name == "AB")
            {
                element = new XElement("text", new XAttribute("color", "amber"));
            }
            else if (node.Name == "I")
            {
                element = new XElement("text", new XAttribute("color", "inverted"));
            }
            // The prefix is emitted before the children, which keeps the text in source order.
            if (node.Prefix != null)
            {
                XCData data = new XCData(node.Prefix);
                if (element == null)
                    yield return data;
                else
                    element.Add(data);
            }
            foreach (CduPage.PathNode child in node.Children)
            {
                foreach (XNode childNode in BuildNodes(child))
                {
                    if (element == null)
                        yield return childNode;
                    else
                        element.Add(childNode);
                }
            }
            // Yielded only after every child has been added, so the caller receives a complete
            // element.
            if (element != null)
                yield return element;
        }

        public void Touch()
        {
        }

        public void HideCursor()
        {
            ClientConnection.SetCursorVisible(false);
        }

        private partial class ClientConnection
        {
            private StreamWriter writer;
            private TcpClient client;
            private static XElement stateOne;
            private static XElement stateTwo;
            private static XElement stateThree;
            private static XElement stateFour;
            private static XElement stateFive;
            private static XElement lastMessage;

            internal static void ShowMessage(XElement message)
            {
                // Stored so that clients connecting later get it in their initial replay.
                lastMessage = message;
                Broadcast(message);
            }

            internal ClientConnection(TcpClient tcpClient)
            {
                // The list is shared by all connections, so changes to it are made under its own
                // lock.
                lock (connections)
                {
                    client = tcpClient;
                    connections.Add(this);
                }
                writer = new StreamWriter(tcpClient.GetStream());
                // A new client receives the cached states in this fixed order, then the last
                // message, all before its read loop starts.
                Send(stateThree);
                Send(stateOne);
                Send(stateTwo);
                Send(stateFour);
                Send(stateFive);
                Send(lastMessage);
                new Thread(ReadLoop) { IsBackground = true }.Start();
            }

            private static readonly List<ClientConnection> connections = new List<ClientConnection>();
        }
    }
}
