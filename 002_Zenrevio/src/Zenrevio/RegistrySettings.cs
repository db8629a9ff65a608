/*
 * A licence-gated feature: init records whether Feature9 is licensed, isEnabled reports it, and
 * setup does nothing.
 */
using LogicNP.CryptoLicensing;
using CyvoTor;

namespace ZenreVio
{
   public sealed class RegistrySettings : IFeature
   {
      private bool enabled;
      public RegistrySettings()
      {
      }

      public void init(IFeatureCheck featureCheck)
      {
         this.enabled = featureCheck.hasFeature(LicenseFeatures.Feature9);
      }

      public void setup()
      {
      }

      public bool isEnabled =>
          this.enabled;

      public string getName =>
          NetworkConverter.AttachTemplate(114939);
   }
}
