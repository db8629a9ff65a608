/*
 * Groups the air data sensors built against one aircraft: three static ports, three pitot probes
 * each tied to the static port of the same index, two AoA sensors and one TAT probe. Its accessor
 * methods read one property from each sensor and return them as arrays in construction order, so
 * index 2 is always the standby unit. AttachTemplate scales the pitot indicated airspeeds by the
 * aircraft's ratio of ProcessAssistant to airspeed. FormatContext feeds those scaled values, with
 * the static port altitudes, into aviationCalc.CAS.
 */
using FSUIPC;
using BeldaLor;
using CyvoTor;

namespace ZenreVio
{
    /// <summary>
    /// Pitot-Static system.
    /// </summary>
    sealed class ActivatorContext : Subsystem
    {
        /// <summary>
        /// Aircraft.
        /// </summary>
        PathTree aircraft;
        /// <summary>
        /// Static pitot probes.
        /// </summary>
        public MethodDesigner[] staticPort;
        /// <summary>
        /// Total pitot probes.
        /// </summary>
        public PitotTube[] pitot;
        /// <summary>
        /// AoA sources.
        /// </summary>
        public AssemblyResolver[] aoaSensor;
        /// <summary>
        /// TAT probe.
        /// </summary>
        public PcitureAttribute tatProbe;
        public ActivatorContext(PathTree parentVersion)
            : base("Pitot Static System")
        {
            aircraft = parentVersion;
            staticPort = new MethodDesigner[] { new MethodDesigner("Port 1", parentVersion, true),
                                                new MethodDesigner("Port 2", parentVersion, true),
                                                new MethodDesigner("Port Standby", parentVersion, false) };
            // Pitot i is handed staticPort[i], whose static pressure it subtracts from its total
            // pressure and whose blockage it checks, so both arrays must keep the same order. The
            // false flag gives the standby probe no ADM failure.
            pitot = new PitotTube[] { new PitotTube("Port 1", parentVersion, true, staticPort[0]), new PitotTube("Port 2", parentVersion,true, staticPort[1]), new PitotTube("Pitot Probe Standby", parentVersion, false, staticPort[2]) };
            aoaSensor = new AssemblyResolver[] { new AssemblyResolver("Port 1", parentVersion), new AssemblyResolver("Port 2", parentVersion) };
            // The probe counts as aspirated only when the cockpit setup item ASPIRATE_TAT reads
            // exactly 1.
            tatProbe=new PcitureAttribute("TAT Probe", parentVersion,OptionsOptions.DetachPciture.OrderMenuItem(ObdeTro.CockpitSetupItemsEnum.ASPIRATE_TAT)==1);
        }
        /// <summary>
        /// Indicated airspeeds of the three pitot probes.
        /// </summary>
        /// <returns>indicated airspeeds in kts</returns>
        internal double[] DisableDisk()
        {
            double[] erro = new double[3] { this.pitot[0].ias, this.pitot[1].ias, this.pitot[2].ias };
            return erro;
        }
        internal double[] AttachTemplate()
        {
            // One common ratio is applied to all three probes; for example ProcessAssistant 300
            // and airspeed 250 give 1.2, turning 250 kt into 300. With airspeed 0 the ratio
            // becomes infinity or NaN, and so does every element.
            double tpf = aircraft.ProcessAssistant/aircraft.airspeed;
            double[] ias = this.DisableDisk();
            double[] tas = new double[3] { ias[0] * tpf, ias[1] * tpf, ias[2] * tpf };
            return tas;
        }
        internal double[] FormatContext()
        {
            double[] tas = this.AttachTemplate();
            // The array passed as the second CAS argument holds the static port altitudes, matched
            // to each probe by index.
            double[] pressure = this.DetachPciture();
            double[] cas=new double[3]{aviationCalc.CAS(tas[0],pressure[0]),
                                       aviationCalc.CAS(tas[1],pressure[1]),
                                       aviationCalc.CAS(tas[2],pressure[2])};
            return cas;
        }
        /// <summary>
        /// altitudes of the three static ports
        /// </summary>
        /// <returns>altitudes of the static ports</returns>
        internal double[] DetachPciture()
        {
            double[] result = new double[3] { this.staticPort[0].alt, this.staticPort[1].alt, this.staticPort[2].alt };
            return result;
        }
        internal double[] CloseDisk()
        {
            double[] result = new double[3] { this.staticPort[0].vs, this.staticPort[1].vs, this.staticPort[2].vs };
            return result;
        }
        internal double[] BatchBuildStub()
        {
            // Only two AoA sensors exist, so this array has length 2, not 3.
            double[] aoa = new double[] { this.aoaSensor[0].aoa, this.aoaSensor[1].aoa };
            return aoa;
        }
        internal double[] FindSelection()
        {
            // Wrapped in a one-element array to match the array shape of the other accessors.
            double[] tat = new double[] { this.tatProbe.tat };
            return tat;
        }
        internal double[] AddMenu()
        {
            double[] oat = new double[] { this.tatProbe.oat };
            return oat;
        }
    }
}
