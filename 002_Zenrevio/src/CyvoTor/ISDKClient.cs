namespace CyvoTor
{
    /// <summary>Who writes a published value through the SDK: a client session, or the one the SDK's priority mode names.</summary>
    public interface ISDKClient
    {
    }
}
