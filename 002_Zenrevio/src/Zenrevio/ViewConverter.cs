/*
 * Configuration entry for the serial control-unit driver. It supplies the driver's XML name,
 * description and family, formats port labels for display, and hands out the shared QueueToken
 * instance when enabled.
 */
namespace ZenreVio
{
    internal sealed class ViewConverter : CyvoTor.ComportConfigurator
    {
        #region public methods

        public override CyvoTor.IHardwareImplementor createImplementor(int instance)
        {
            // The port name is stored before the enabled check, so it is set even when no
            // implementor is returned. The driver reads it on each open attempt.
            QueueToken.idPosition = port;

            if (!enabled)
                return null;

            return QueueToken.DisableActivity;
        }

        #endregion

        #region public Properties

        public override string xmlName
        {
            get { return "ekgionos"; }
        }

        public override string configDescription
        {
            get
            {
                return "Eγκιονος Configuration";
            }
        }

        public override string Family
        {
            get { return "Γιονος"; }
        }

        #endregion

        #region others

        public ViewConverter()
        {
        }

        public override CyvoTor.GateSelectorEnum needGateSelector(CyvoTor.HardwareEntry entry)
        {
            return CyvoTor.GateSelectorEnum.TEXTHEX;
        }

        public override string getPortname(bool input, int port, CyvoTor.IOElementType type)
        {
            if (input)
                return "INPUT " + port;
            else
            {
                int serial = port >> 4;
                // Output ports split into a letter from the upper nibble and a number from the
                // lower nibble. Example 0x23 gives 2 → 'C' and 3, so "CARGO C - Port 3".
                return "CARGO " + ((char)('A' + serial)) + " - Port " + (port & 0xF);
            }
        }
        
        #endregion
    }
}
