/*
 * Declares small contracts for the module code, plus three delegate types. They cover typed
 * configuration lookup with key normalization, XML load and save keyed by a string, module event
 * handling with a reset, property access by name, chaining, stepping, array exposure and timestamp
 * writing.
 */
using System;
using System.IO;
using System.Xml.Linq;

namespace AircraftSystems
{
    internal interface IConfigReader
    {
        T GetValue<T>(string key);
        string NormalizeKey(string key);
    }

    internal interface IXmlStorable
    {
        string Key
        {
            get;
            set;
        }

        void ReadFromXml(XElement element);
        void WriteToXml(XElement element);
    }

    internal interface IModuleEventHandler
    {
        void HandleEvent(ModuleEvent moduleEvent);
        void ResetState();
    }

    public interface IObjectAccessor
    {
        /// <summary>
        /// Targets and values are typed as object, so property reads and writes resolve by the name
        /// string at run time.
        /// </summary>
        object GetProperty(object target, string name);
        string FormatValue(object target, object value);
        bool AreEquivalent(object first, object second);
        void SetProperty(object target, string name, object value);
    }

    internal interface IChainable
    {
        /// <summary>
        /// Chain takes the next link and returns an IChainable, so calls can be strung together.
        /// </summary>
        IChainable Chain(IChainable next);
    }

    public interface IStepper
    {
        void Reset();
        void Step(int count);
    }

    internal interface IArrayHolder
    {
        Array Items
        {
            get;
        }
    }

    internal interface ILogWriter3
    {
        void WriteTimestamp(DateTime time, TextWriter writer);
    }

    internal delegate bool PredicateCallback();

    /// <summary>
    /// LoggerFactory turns an ILogWriter2 into an ILogSink.
    /// </summary>
    internal delegate ILogSink LoggerFactory(ILogWriter2 logger);

    internal delegate T ValueFactory<T>();
}
