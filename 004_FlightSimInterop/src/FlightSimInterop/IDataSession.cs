/*
 * Contract for a session that reports whether it is connected, resets, accepts values
 * conditionally and exports itself as XML.
 */
using System.Xml.Linq;

namespace FlightSimInterop
{
    internal interface IDataSession
    {
        bool IsConnected();
        void Reset();

        bool TryAccept(object value);

        XElement ToXml();
    }
}
