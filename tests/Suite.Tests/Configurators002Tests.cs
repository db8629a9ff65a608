using System.IO.Ports;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using ZenreVio;
using Module = ZenreVio.ToolbarDictionary.DeploymentConverter.availableModulesEnum;
using Board = ZenreVio.ToolbarDictionary.DeploymentConverter.boardTypesEnum;

namespace Suite.Tests
{
    public class Configurators002Tests
    {
        /// <summary>
        /// The cockpit setup link's configurator: the saved settings load into its statics and are
        /// written back under the same names (enums by name); an unparsable number loads as 0; it
        /// hands the hardware layer its driver only while enabled.
        /// </summary>
        [Fact]
        public void CockpitSetup_SettingsLoadAndSaveAndTheDriverOnlyWhileEnabled()
        {
            var config = new WindowDictionary();
            config.loadConfig(XElement.Parse("<CockpitSetup enabled=\"true\" baud=\"9600\" dataBits=\"x\" parity=\"Even\" stopBits=\"Two\" port=\"9000\" tcpMode=\"true\" tcpServer=\"true\" />"));

            Assert.Equal(9600, WindowDictionary.keywordsMap);
            Assert.Equal(0, WindowDictionary.dataAvailable);
            Assert.Equal(Parity.Even, WindowDictionary.activePath);
            Assert.Same(ActionManager.DisableActivity, config.createImplementor(0));

            XElement saved = config.createConfig().Single();
            Assert.Equal("CockpitSetup", saved.Name.LocalName);
            Assert.Equal("Two", saved.Attribute("stopBits").Value);
            Assert.Equal("9000", saved.Attribute("port").Value);
            Assert.Equal("true", saved.Attribute("tcpServer").Value);

            config.loadConfig(XElement.Parse("<CockpitSetup enabled=\"false\" />"));
            Assert.Null(config.createImplementor(0));
            Assert.Equal(9600, WindowDictionary.keywordsMap);
        }

        /// <summary>
        /// The SISMO modules: a loaded list commits at once; a box ticked in the dialog stays
        /// pending (no module available) until OK commits it, and cancel drops it.
        /// </summary>
        [Fact]
        public void Sismo_ModulesCountOnlyOnceCommitted()
        {
            var com = new GroupResolver.PluginDictionary(Board.PEDESTAL, Module.COM1);
            var nav = new GroupResolver.PluginDictionary(Board.PEDESTAL, Module.NAV1);

            GroupResolver.PluginDictionary.ToggleProject(new[] { "COM1" });
            Assert.True(GroupResolver.PluginDictionary.InsertNode("COM1"));
            Assert.False(GroupResolver.PluginDictionary.InsertNode(Module.NAV1));
            Assert.False(GroupResolver.PluginDictionary.InsertNode("NOSUCHMODULE"));

            nav.activePath.CheckedChanged += nav.managerLength;
            nav.activePath.Checked = true;
            Assert.False(GroupResolver.PluginDictionary.InsertNode(Module.NAV1));
            GroupResolver.PluginDictionary.CheckActivator();
            Assert.False(nav.parentNames);

            nav.parentNames = true;
            GroupResolver.PluginDictionary.LoadMethod();
            Assert.True(GroupResolver.PluginDictionary.InsertNode(Module.NAV1));
            Assert.Contains(com, GroupResolver.PluginDictionary.SortDeployment());
        }
    }
}
