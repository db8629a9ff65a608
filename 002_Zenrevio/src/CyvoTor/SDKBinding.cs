using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CyvoTor
{
    /// <summary>
    /// Publishes a field or property to the SDK under a dotted name. The object that holds it is
    /// made known with registerHost(prefix, host); the name is then prefix.name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class SDKBindingAttribute : Attribute
    {
        public readonly string name;
        public readonly string description;
        public bool isReadOnly;
        /// <summary>The binding is a command: a client writes it, it has no value to read.</summary>
        public bool isWriteOnly;
        /// <summary>The feature (an IFeature type) that must be enabled for the binding to show.</summary>
        public Type feature;

        public SDKBindingAttribute(string name, string description)
        {
            this.name = name;
            this.description = description;
        }

        /// <summary>Registers every SDKBinding member of host, under prefix when one is given.</summary>
        public static void registerHost(string prefix, object host)
        {
            foreach (MemberInfo member in host.GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!(member is FieldInfo) && !(member is PropertyInfo))
                    continue;
                foreach (SDKBindingAttribute attribute in member.GetCustomAttributes(typeof(SDKBindingAttribute), true))
                {
                    string name = string.IsNullOrEmpty(prefix) ? attribute.name : prefix + "." + attribute.name;
                    SDKBinding.register(new SDKBinding(name, attribute, host, member));
                }
            }
        }
    }

    /// <summary>One published value: read and written through reflection on its host.</summary>
    public class SDKBinding
    {
        private static readonly Dictionary<string, SDKBinding> all = new Dictionary<string, SDKBinding>();

        public readonly string name;
        public readonly string description;
        public readonly Type dataType;
        public readonly Type feature;
        private readonly object host;
        private readonly FieldInfo field;
        private readonly PropertyInfo property;
        private readonly bool readOnly;

        internal SDKBinding(string name, SDKBindingAttribute attribute, object host, MemberInfo member)
        {
            this.name = name;
            this.description = attribute.description;
            this.feature = attribute.feature;
            this.host = host;
            this.readOnly = attribute.isReadOnly;
            field = member as FieldInfo;
            property = member as PropertyInfo;
            dataType = field != null ? field.FieldType : property.PropertyType;
        }

        /// <summary>A binding whose value a subclass reads and writes itself.</summary>
        protected SDKBinding(string name, string description, Type dataType)
        {
            this.name = name;
            this.description = description;
            this.dataType = dataType;
        }

        /// <summary>Publishes a cockpit setup option (its value is read and written through the setup manager).</summary>
        public static void addConfigElement(ConfigSDKBinding binding)
        {
            register(binding);
        }

        internal static void register(SDKBinding binding)
        {
            lock (all)
                all[binding.name] = binding;
        }

        public virtual bool canRead
        {
            get { return field != null || property.GetGetMethod(true) != null; }
        }

        public virtual bool canWrite
        {
            get { return !readOnly && (field != null ? !field.IsInitOnly : property.GetSetMethod(true) != null && property.GetSetMethod(true).IsPublic); }
        }

        public virtual object value
        {
            get { return field != null ? field.GetValue(host) : property.GetValue(host, null); }
            set
            {
                object converted = Convert.ChangeType(value, Nullable.GetUnderlyingType(dataType) ?? dataType);
                if (field != null)
                    field.SetValue(host, converted);
                else
                    property.SetValue(host, converted, null);
            }
        }

        private bool available(IFeatureHost featureHost)
        {
            if (feature == null)
                return true;
            // With no feature host nothing vouches for the feature, so a binding that needs one is withheld.
            IFeature f = featureHost?.getFeature(feature);
            return f != null && f.isEnabled;
        }

        public static IEnumerable<SDKBinding> getAll(IFeatureHost featureHost)
        {
            lock (all)
                return all.Values.Where(b => b.available(featureHost)).ToList();
        }

        public static SDKBinding resolve(IFeatureHost featureHost, string name)
        {
            SDKBinding binding;
            lock (all)
                all.TryGetValue(name, out binding);
            return binding != null && binding.available(featureHost) ? binding : null;
        }
    }
}
