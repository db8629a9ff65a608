/*
 * Generation mode with a single member, RANDOM, which is also the default.
 */
using System.Xml.XPath;

namespace FlightSimInterop
{
    public enum GenerationMode
    {
        RANDOM
    }
}
