/*
 * Contract for settings objects: a readiness check, a reset, an attempt to apply a value, and XML
 * export.
 */
using System.Xml.Linq;

namespace Aircraft_Systems
{
    internal interface IConfigurable
    {
        bool IsReady();

        void Reset();

        bool TryApply(object value);

        XElement ToXml();
    }
}
