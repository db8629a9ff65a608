using BeldaLor;

namespace CyvoTor
{
    /// <summary>
    /// A switch of the audio system. The I/O mapping offers a virtual device for it.
    /// </summary>
    public abstract class AudioSwitch : Switch
    {
        protected AudioSwitch(string name, GlobalEntityId globalEntity, Domain domain, params string[] states)
            : base(name, globalEntity, domain, states)
        {
        }
    }
}
