using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using ObdeTro;

namespace Dispatch
{
    // The terminal server on settings.OptionalId: every client gets the panel's screen and states
    // as one XML element a line, and sends key names back, one a line.
    partial class TerminalSession
    {
        private void ListenLoop()
        {
            TcpListener listener = new TcpListener(IPAddress.Any, portNumber);
            listener.Start();
            while (true)
            {
                new ClientConnection(listener.AcceptTcpClient());
            }
        }

        /// <summary>The page shown on the panel, one line element a row, parsed from its [tag] markup.</summary>
        private void OnPanelOpened()
        {
            XElement screen = new XElement("screen");
            CduPage page = controls.CurrentMenu;
            if (page != null)
            {
                foreach (string row in page.Rows)
                {
                    screen.Add(new XElement("line", BuildNodes(new CduPage.PathNode(row ?? ""))));
                }
            }
            ClientConnection.ShowMessage(screen);
        }

        private void OnPanelClosed()
        {
            ClientConnection.ShowMessage(new XElement("screen"));
        }

        private partial class ClientConnection
        {
            internal static void SetEcho(bool on)
            {
                stateOne = new XElement("echo", on);
                Broadcast(stateOne);
            }

            internal static void SetLocalEcho(bool on)
            {
                stateTwo = new XElement("localecho", on);
                Broadcast(stateTwo);
            }

            internal static void SetTitle(string title)
            {
                stateThree = new XElement("title", title);
                Broadcast(stateThree);
            }

            internal static void SetCursorVisible(bool on)
            {
                stateFour = new XElement("cursor", on);
                Broadcast(stateFour);
            }

            internal static void SetWrap(bool on)
            {
                stateFive = new XElement("wrap", on);
                Broadcast(stateFive);
            }

            internal static void SetBlink(bool on)
            {
                Broadcast(new XElement("blink", on));
            }

            private static void Broadcast(XElement message)
            {
                List<ClientConnection> all;
                lock (connections)
                {
                    all = new List<ClientConnection>(connections);
                }
                foreach (ClientConnection connection in all)
                {
                    connection.Send(message);
                }
            }

            private void Send(XElement message)
            {
                if (message == null || writer == null)
                {
                    return;
                }
                try
                {
                    lock (writer)
                    {
                        writer.WriteLine(message.ToString(SaveOptions.DisableFormatting));
                        writer.Flush();
                    }
                }
                catch (Exception)
                {
                    Close();
                }
            }

            private void ReadLoop()
            {
                try
                {
                    StreamReader reader = new StreamReader(client.GetStream());
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        CDUKey key = CDUKey.fromASCII(line.Trim());
                        if (key != null)
                        {
                            activeInstance.controls.HandleKey(key);
                        }
                    }
                }
                catch (Exception)
                {
                }
                Close();
            }

            private void Close()
            {
                lock (connections)
                {
                    connections.Remove(this);
                }
                client.Close();
            }
        }
    }
}
