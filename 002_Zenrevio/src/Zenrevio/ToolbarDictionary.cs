using System.Collections.Generic;
using System.Windows.Forms;
using BeldaLor;
using CyvoTor;

namespace ZenreVio
{
    /// <summary>
    /// The SISMO driver (GroupResolver's): one shared instance. Its boards answer over UDP, and
    /// that board I/O (opening the listeners, reading a board's modules, sending outputs and the
    /// brightness) is in no source, as in the other version's twin (AlteLin/UdpHardwareBridge.cs,
    /// whose board sections and module lists are these), so no board comes up and it serves no
    /// hardware.
    /// </summary>
    internal sealed class ToolbarDictionary : IdleHardwareImplementor
    {
        /// <summary>The one driver, which the configurator hands the hardware layer while enabled.</summary>
        internal static ToolbarDictionary DisableActivity { get; } = new ToolbarDictionary();

        private ToolbarDictionary()
        {
        }

        /// <summary>
        /// Sends the configured brightness (GroupResolver.activeMessage) to the boards; with no
        /// board up there is none to send to.
        /// </summary>
        internal static void JoinVector()
        {
        }

        /// <summary>
        /// Whether the entry's board carries the given module or expansion (GroupResolver offers
        /// that part's ports only then). A board tells this in its answers, which no board gives
        /// here.
        /// </summary>
        internal static bool InsertOptions(HardwareEntry entry, int module)
        {
            return false;
        }

        public override TreeNode identification()
        {
            return new TreeNode(GroupResolver.parentNames);
        }

        public override bool hardwareReady() => true;

        internal sealed class DomainSet
        {
        }

        /// <summary>A board, by its id (WindowDesigner.parentVersion).</summary>
        internal sealed class DeploymentConverter
        {
            internal enum boardTypesEnum
            {
                /// <summary>
                /// The values are the boards' ids. MIP through AFT_OVH take consecutive values after
                /// MCP, 1152 to 1155, so inserting a member here shifts their ids.
                /// </summary>
                MB = 1026,
                MCP = 1151,
                MIP,
                PEDESTAL,
                FWD_OVH,
                AFT_OVH
            }

            internal enum availableModulesEnum
            {
                COM1,
                RMP1,
                NAV1,
                RMP2,
                ADF1,
                DUALADF,
                ASP1,
                ASP1V3,
                COM2,
                NAV2,
                ADF2,
                ASP2,
                ASP2V3,
                FIREPANEL,
                CARGOFIRE,
                WXRADAR,
                ATC,
                TRIM,
                TRIMV4,
                SELCAL,
                CABDOOR,
                ELT,
                LEDEVICES,
                IRS,
                DOME,
                ASPOBS,
                OXYGEN,
                FLTREC,
                STALLWARN,
                CABALT,
                EEC,
                FLTCTRLS,
                NAVIGATION,
                ELEC,
                STBYPWR,
                GENERATORS,
                OHCENTER,
                WINDOWHEAT,
                HYDRAULIC,
                DOORS,
                CABTEMP,
                BLEED,
                PRESSURIZATION,
                PRESSURIZATION_ALPS,
                OHLOWER,
                ANTIICE,
                FUEL,
                GEAR,
                AUTOBRAKE,
                MIPLOWER,
                GPWS,
                FOWING,
                CPTWING
            }

            /// <summary>
            /// The modules that may sit on each board type. MB and MCP have no entry, so a lookup
            /// by those types must use TryGetValue or it throws.
            /// </summary>
            internal static Dictionary<boardTypesEnum, availableModulesEnum[]> uri = new Dictionary<boardTypesEnum, availableModulesEnum[]>
            {
                {
                    boardTypesEnum.FWD_OVH,
                    new availableModulesEnum[]
                    {
                        availableModulesEnum.FLTCTRLS,
                        availableModulesEnum.NAVIGATION,
                        availableModulesEnum.ELEC,
                        availableModulesEnum.STBYPWR,
                        availableModulesEnum.GENERATORS,
                        availableModulesEnum.OHCENTER,
                        availableModulesEnum.WINDOWHEAT,
                        availableModulesEnum.HYDRAULIC,
                        availableModulesEnum.DOORS,
                        availableModulesEnum.CABTEMP,
                        availableModulesEnum.BLEED,
                        availableModulesEnum.PRESSURIZATION,
                        availableModulesEnum.PRESSURIZATION_ALPS,
                        availableModulesEnum.OHLOWER,
                        availableModulesEnum.ANTIICE,
                        availableModulesEnum.FUEL
                    }
                },
                {
                    boardTypesEnum.AFT_OVH,
                    new availableModulesEnum[]
                    {
                        availableModulesEnum.ELT,
                        availableModulesEnum.LEDEVICES,
                        availableModulesEnum.IRS,
                        availableModulesEnum.DOME,
                        availableModulesEnum.ASPOBS,
                        availableModulesEnum.OXYGEN,
                        availableModulesEnum.FLTREC,
                        availableModulesEnum.STALLWARN,
                        availableModulesEnum.CABALT,
                        availableModulesEnum.EEC
                    }
                },
                {
                    boardTypesEnum.PEDESTAL,
                    new availableModulesEnum[]
                    {
                        availableModulesEnum.COM1,
                        availableModulesEnum.RMP1,
                        availableModulesEnum.NAV1,
                        availableModulesEnum.ADF1,
                        availableModulesEnum.ASP1,
                        availableModulesEnum.ASP1V3,
                        availableModulesEnum.COM2,
                        availableModulesEnum.RMP2,
                        availableModulesEnum.NAV2,
                        availableModulesEnum.ADF2,
                        availableModulesEnum.DUALADF,
                        availableModulesEnum.ASP2,
                        availableModulesEnum.ASP2V3,
                        availableModulesEnum.FIREPANEL,
                        availableModulesEnum.CARGOFIRE,
                        availableModulesEnum.WXRADAR,
                        availableModulesEnum.ATC,
                        availableModulesEnum.TRIM,
                        availableModulesEnum.TRIMV4,
                        availableModulesEnum.SELCAL,
                        availableModulesEnum.CABDOOR
                    }
                },
                {
                    boardTypesEnum.MIP,
                    new availableModulesEnum[]
                    {
                        availableModulesEnum.GEAR,
                        availableModulesEnum.AUTOBRAKE,
                        availableModulesEnum.MIPLOWER,
                        availableModulesEnum.GPWS,
                        availableModulesEnum.FOWING,
                        availableModulesEnum.CPTWING
                    }
                }
            };
        }
    }
}
