/*
 * Abstract base for hardware modules. Subclasses must supply panel creation, names, gate
 * selection, XML config load and save, and WinForms controls. The optional members default to
 * refusing answers: null defaults and tooltip, unsupported, hidden from lists, and no binding.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;
using CyvoTor;
using UsbWrapper;

namespace AlteLin
{
    public abstract partial class HardwareModuleBase : IHardwareModule
    {
        public abstract IPanelView createImplementor(int instance);
        public abstract string ModuleCategory { get; }
        public abstract string ModuleName { get; }
        public abstract string ModuleDescription { get; }
        public abstract CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry entry);
        public abstract void loadConfig(XElement element);
        public abstract IEnumerable<XElement> createConfig();
        public abstract Control[] getControls(int instance);
        public abstract bool updateFromControls();

        /// <summary>
        /// Null means this index has no default value unless a subclass overrides it.
        /// </summary>
        public virtual int? GetDefaultValue(int index)
        {
            return null;
        }

        public virtual string Tooltip
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Modules count as unsupported until a subclass says otherwise.
        /// </summary>
        public virtual bool IsSupported()
        {
            return false;
        }

        public virtual void Reset()
        {
        }

        public virtual bool ShowInList
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// By default a module accepts no address or element type.
        /// </summary>
        public virtual bool CanBind(HardwareAddress address, IOElementType elementType)
        {
            return false;
        }

        /// <summary>
        /// Defaults to true for any address, even though the default CanBind refuses every binding.
        /// </summary>
        public virtual bool IsBound(HardwareAddress address)
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected HardwareModuleBase()
        {
        }
    }
}
