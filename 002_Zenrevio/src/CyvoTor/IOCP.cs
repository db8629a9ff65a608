namespace CyvoTor
{
    /// <summary>
    /// The IOCP (SIOC) server driver that the hardware layer lists under "IOCP". Its code is in no
    /// source; the web server asks it for its configuration.
    /// </summary>
    public abstract class IOCP
    {
        public abstract string generateConfig();
    }
}
