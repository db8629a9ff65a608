/*
 * Ground pneumatic connection bound to the SDK as "groundservice.pneumatic". It can connect only
 * while PathTree.EditClient.SplitPage(false) reports it available, and it drops the connection
 * when that stops. While connected it adds 35 to its own supply and counts one supplier.
 */
using CyvoTor;
using ObdeTro;

namespace ZenreVio
{
    class ToolboxSite : Element
    {
        public bool connected = false;
        public ToolboxSite(Element downstream)
        {
            SDKBindingAttribute.registerHost(null, this);
            var connection = connect(downstream);
        }

        [SDKBindingAttribute("groundservice.pneumatic", "Pneumatic ground service connection")]
        public bool control
        {
            get { return connected; }
            set
            {
                // Setting true while unavailable still leaves it disconnected.
                connected = available ? value : false;
            }
        }
        public bool available
        {
            get { return PathTree.EditClient.SplitPage(false); }
        }
        public override void processState()
        {
            if (!available)
            {
                if (connected)
                {
                    connected = false;
                }
            }
        }
        public override void processSupply()
        {
            if (connected)
            {
                incSupply(35);
                incSuppliers();
            }
        }

    }
}
