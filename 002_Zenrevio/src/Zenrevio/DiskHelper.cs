/*
 * Sends two on/off channel states over UDP to one endpoint fixed at construction. setGlobalGate
 * maps two entities onto channel 1 and channel 2, and close switches both channels off. Every
 * other hardware callback does nothing, reports ready, or returns no input. identification returns
 * a fixed tree whose single child names the endpoint.
 */
using System.Runtime.CompilerServices;
using System.Net;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using System.Net.Sockets;

using BeldaLor;
using CyvoTor;
using ObdeTro;
namespace ZenreVio
{
    internal sealed class DiskHelper : IGlobalHardwareImplementor, IHardwareImplementor
    {
        private UdpClient udpClient;
        private TreeNode rootNode = new TreeNode(NetworkConverter.AttachTemplate(49658));
        public string driver => NetworkConverter.AttachTemplate(49600);
		internal DiskHelper(IPEndPoint endpoint)
        {
            // Connect fixes the remote endpoint so later Send calls need no address. For UDP,
            // connecting sends no packet.
            udpClient = new UdpClient();
            udpClient.Connect(endpoint);
            TreeNode value = rootNode.Nodes.Add(string.Format(NetworkConverter.AttachTemplate(46696), endpoint));
        }

        public IEnumerable<string> buildHardwareList()
        {
            yield return NetworkConverter.AttachTemplate(221370);
        }

        private void SendChannelState(bool left, bool state)
        {
            // Channel is 1 for left and 2 for right, and state is 1 or 0. For example, left off
            // formats 1 and 0 into the template, and the result goes out as one ASCII datagram.
            string s = string.Format(NetworkConverter.AttachTemplate(49629), left ? 1 : 2, state ? 1 : 0);
            byte[] bytes = Encoding.ASCII.GetBytes(s);
            int num = udpClient.Send(bytes, bytes.Length);
        }

        public void close()
        {
            // Switches both channels off by sending two datagrams, left first.
            SendChannelState(left: true, state: false);
            SendChannelState(left: false, state: false);
        }

        public void fastProcess()
        {
        }

        public int? getGlobalInput(GlobalEntityId entity)
        {
            return null;
        }

        public bool hardwareReady()
        {
            return true;
        }

        public TreeNode identification()
        {
            return rootNode;
        }

        public void process()
        {
        }

        public void setDimMode(bool mode)
        {
        }

        public void setGlobalGate(GlobalEntityId entity, bool value)
        {
            GlobalEntityEnum address = (GlobalEntityEnum)entity.GetId();
            // ELEC_BMC2_AUTO_FLT_R drives the left channel and ELEC_BMC1_AUTO_FLT_R the right.
            // Every other entity is ignored.
            if (address == GlobalEntityEnum.ELEC_BMC2_AUTO_FLT_R)
            {
                SendChannelState(left: true, state: value);
            }
            else if (address == GlobalEntityEnum.ELEC_BMC1_AUTO_FLT_R)
            {
                SendChannelState(left: false, state: value);
            }
        }

        public void setGlobalGauge(GlobalEntityId entity, double value)
        {
        }

        public void setGlobalGaugePower(GlobalEntityId entity, bool hasPower, bool backLight)
        {
        }

        public void setGlobalOutput(GlobalEntityId entity, double value)
        {
        }

        public void setGlobalOutput(GlobalEntityId entity, IndicatorState state)
        {
        }

        public void setIndicatorIntensities(Dictionary<IndicatorColor, int[]> indicatorIntensities)
        {
        }

        public void setLightTest(bool test)
        {
        }

        public void setPowerEnable(HardwareAddress address, bool power, bool backLight)
        {
        }
    }
}
