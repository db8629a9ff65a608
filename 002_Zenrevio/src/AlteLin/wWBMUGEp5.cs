/*
 * Declares parts of two partial classes. HardwareRegistry holds a static name-keyed Handler
 * dictionary and two static methods that forward a ConditionInfo and key to handlers looked up in
 * Module1.Invoke. XmlSerializableElement registers each new instance in
 * HardwareRegistry.resources. Its Parse, ReadElement and nested ParameterBinder.Bind go through
 * the same numeric-key handler lookup, passing the instance as the first argument.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using AlteLin;
using CyvoTor;
using System.Runtime.CompilerServices;
using System.Linq;

namespace AlteLin
{
    public partial class HardwareRegistry
    {
        public static Dictionary<string, Handler> resourcesByName = new Dictionary<string, Handler>();

        /// <summary>
        /// The looked-up object is cast with as, so an object of another type yields null and the
        /// call throws NullReferenceException. The same holds for every Module1.Invoke call in this
        /// file.
        /// </summary>
        public static int ReadInt(ConditionInfo info, string key)
        {
            return (Module1.Invoke.Invoke(13373) as HardwareRegistry.ReadIntHandler)(info, key);
        }

        public static int? ReadNullableInt(ConditionInfo info, string key)
        {
            return (Module1.Invoke.Invoke(13374) as HardwareRegistry.ReadNullableIntHandler)(info, key);
        }
    }

    public partial class XmlSerializableElement : IXmlConfigurable
    {
        public delegate void ParametersCallback(Dictionary<string, string> parameters);

        private int index;
        private int priority;

        /// <summary>The whitespace mode of the element's text (IXmlConfigurable).</summary>
        public int SpacePreserve { private get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsReady()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetSettings()
        {
            return null;
        }

        public int Priority
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return priority;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                priority = value;
            }
        }

        public XmlSerializableElement(Lookup lookup)
        {
            this.lookup = lookup;
            elapsed = 1000;
            // Locking the shared list keeps the Count read and the Add together, so two
            // constructors running at once cannot take the same index.
            lock (HardwareRegistry.resources)
            {
                // Count taken before Add is this instance's zero-based position: with two entries
                // already present, index becomes 2.
                index = HardwareRegistry.resources.Count;
                HardwareRegistry.resources.Add(this);
            }
        }

        public ConditionInfo Parse(object source)
        {
            return (Module1.Invoke.Invoke(13375) as XmlSerializableElement.ResultHandler)(this, source);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public XElement ReadElement(XElement element)
        {
            // Forwards to the two-argument overload with a null name, so both overloads end in one
            // handler.
            return ReadElement(null, element);
        }

        public XElement ReadElement(string name, XElement element)
        {
            return (Module1.Invoke.Invoke(13376) as XmlSerializableElement.ElementHandler)(this, name, element);
        }

        private delegate XElement ElementHandler(XmlSerializableElement element, string name, XElement source);

        private sealed partial class ParameterBinder
        {
            public ParametersCallback owner;
            [MethodImpl(MethodImplOptions.NoInlining)]
            public ParameterBinder() { }

            internal ConditionInfo Bind(Dictionary<string, string> parameters)
            {
                return (Module1.Invoke.Invoke(13377) as XmlSerializableElement.ParameterBinder.BindHandler)(this, parameters);
            }
        }
    }
}
