/// <summary>
/// Holds one public, writable setting: a port number that starts at 8080.
/// </summary>
internal class RemotingOptions
{
    public int Port = 8080;
}
