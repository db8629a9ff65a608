/*
 * Declares licence-gated features. Each type's init sets an enabled flag from the licence check or
 * from other state, isEnabled returns that flag, and getName returns a fixed string. Most types
 * keep their latest instance in a static keywordsCount field, set either in the constructor or in
 * init. Every flag stays false until init runs.
 */
using LogicNP.CryptoLicensing;
using CyvoTor;

namespace ZenreVio
{
    public class DockingPaneOptions : IFeature
    {
        /// <summary>
        /// Latest constructed instance. Subclass constructors run this base constructor first, so
        /// creating a DatabaseHelper or PcitureConverter also replaces it.
        /// </summary>
        public static DockingPaneOptions keywordsCount;
        protected bool propStoreMap;

        public DockingPaneOptions()
        {
            keywordsCount = this;
        }

        public virtual void init(IFeatureCheck featureCheck)
        {
            // Enabled if any one of three licence features is present; the two subclasses keep
            // this rule and only change the name.
            propStoreMap = featureCheck.hasFeature(LicenseFeatures.Feature4)
                || featureCheck.hasFeature(LicenseFeatures.Feature7)
                || featureCheck.hasFeature(LicenseFeatures.Feature17);
        }

        public virtual void setup()
        {
        }

        public virtual bool isEnabled
        {
            get
            {
                return this.propStoreMap;
            }
        }

        public virtual string getName
        {
            get
            {
                return NetworkConverter.AttachTemplate(114123);
            }
        }
    }

    public abstract class PcitureSettings : IFeature
    {
        protected bool propStoreMap;

        public abstract string getName { get; }

        /// <summary>
        /// Explicit implementation, reachable only through an IFeature reference; it enables the
        /// feature regardless of what the check holds.
        /// </summary>
        void IFeature.init(IFeatureCheck parentVersion)
        {
            this.propStoreMap = true;
        }

        public virtual void setup()
        {
        }

        /// <summary>
        /// Not virtual, unlike the DockingPaneOptions version, so subclasses cannot change the
        /// rule.
        /// </summary>
        public bool isEnabled
        {
            get
            {
                return this.propStoreMap;
            }
        }
    }

    /// <summary>
    /// Enabled unconditionally once init runs through IFeature.
    /// </summary>
    public sealed class TextFileTree : PcitureSettings
    {
        public static TextFileTree keywordsCount;

        public TextFileTree()
        {
            TextFileTree.keywordsCount = this;
        }

        public override string getName
        {
            get
            {
                return NetworkConverter.AttachTemplate(114160);
            }
        }
    }

    /// <summary>
    /// Same licence rule as DockingPaneOptions; its constructor sets both its own static field and
    /// the base one.
    /// </summary>
    public sealed class DatabaseHelper : DockingPaneOptions
    {
        public static DatabaseHelper keywordsCount;

        public DatabaseHelper()
        {
            DatabaseHelper.keywordsCount = this;
        }

        public override string getName
        {
            get
            {
                return NetworkConverter.AttachTemplate(114203);
            }
        }
    }

    public sealed partial class ComponentSettings : IFeature
    {
        private bool propStoreMap;
        public static ComponentSettings keywordsCount;

        public ComponentSettings()
        {
            keywordsCount = this;
        }

        /// <summary>
        /// Which licence features enable this one is in no source, so no licence enables it.
        /// </summary>
        public void init(IFeatureCheck featureCheck)
        {
            propStoreMap = false;
        }

        public string getName
        {
            get
            {
                return NetworkConverter.AttachTemplate(114757);
            }
        }

        public void setup()
        {
        }

        public bool isEnabled
        {
            get
            {
                return propStoreMap;
            }
        }
    }

    public sealed class ViewEventArgs : IFeature
    {
        private bool propStoreMap;
        public static ViewEventArgs keywordsCount;

        public ViewEventArgs()
        {
        }

        /// <summary>
        /// keywordsCount is set here rather than in the constructor, so it stays null until init
        /// runs.
        /// </summary>
        public void init(IFeatureCheck featureCheck)
        {
            keywordsCount = this;
            // Enabled by either of two licence features.
            propStoreMap = featureCheck.hasFeature(LicenseFeatures.Feature14)
                || featureCheck.hasFeature(LicenseFeatures.Feature7);
        }

        public void setup()
        {
        }

        public bool isEnabled
        {
            get
            {
                return propStoreMap;
            }
        }

        public string getName
        {
            get
            {
                return NetworkConverter.AttachTemplate(114796);
            }
        }
    }

    public sealed class TemplateProvider : IFeature
    {
        private bool propStoreMap;
        public static TemplateProvider keywordsCount;

        public void init(IFeatureCheck featureCheck)
        {
            keywordsCount = this;
            // Ignores the licence check and reads two flags from DiskSet.instance, which must
            // already exist when init is called.
            propStoreMap = DiskSet.instance.professional || DiskSet.instance.rd;
        }

        public void setup()
        {
        }

        public bool isEnabled
        {
            get
            {
                return this.propStoreMap;
            }
        }

        public string getName
        {
            get
            {
                return NetworkConverter.AttachTemplate(8925);
            }
        }
    }

    public sealed class TextFileLayout : IFeature
    {
        private bool propStoreMap;
        public static TextFileLayout keywordsCount;

        public void init(IFeatureCheck featureCheck)
        {
            keywordsCount = this;
            // Enabled by either of two licence features; keywordsCount is likewise null until init
            // runs.
            propStoreMap = featureCheck.hasFeature(LicenseFeatures.Feature16)
                || featureCheck.hasFeature(LicenseFeatures.Feature7);
        }

        public void setup()
        {
        }

        public bool isEnabled
        {
            get
            {
                return propStoreMap;
            }
        }

        public string getName
        {
            get
            {
                return NetworkConverter.AttachTemplate(114849);
            }
        }
    }

    public sealed class PcitureConverter : DockingPaneOptions
    {
        public static PcitureConverter keywordsCount;

        public PcitureConverter()
        {
            keywordsCount = this;
        }

        public override string getName
        {
            get
            {
                return NetworkConverter.AttachTemplate(114874);
            }
        }
    }
}
