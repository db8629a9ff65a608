namespace App.Codec
{
    /// <summary>The base of the message services (CpdlcService names itself "CPDLC").</summary>
    internal abstract class ServiceBase
    {
        public string Name;
    }
}
