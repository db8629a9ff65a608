/*
 * Licence-gated feature that is enabled only when the check reports Feature7; its members are
 * virtual, so a subclass may change the rule or the name.
 */
using LogicNP.CryptoLicensing;
using CyvoTor;

namespace ZenreVio
{
    public class ProcessQueue : IFeature
    {
        protected bool em;

        public virtual void init(IFeatureCheck featureCheck)
        {
            em = featureCheck.hasFeature(LicenseFeatures.Feature7);
        }

        public virtual void setup()
        {
        }

        public virtual bool isEnabled
        {
            get
            {
                return em;
            }
        }

        public virtual string getName
        {
            get
            {
                return NetworkConverter.AttachTemplate(114116);
            }
        }
    }
}
