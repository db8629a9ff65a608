/*
 * A licence-gated feature: init records whether the licence check reports Feature12, isEnabled
 * returns that flag, setup does nothing, and the name comes from a fixed template number.
 */
using LogicNP.CryptoLicensing;
using CyvoTor;

namespace ZenreVio
{
   public sealed class BuilderContext : IFeature
   {
      private bool enabled;
      public BuilderContext()
      {
      }

      public void init(IFeatureCheck featureCheck)
      {
         this.enabled = featureCheck.hasFeature(LicenseFeatures.Feature12);
      }

      public void setup()
      {
      }

      public bool isEnabled =>
          this.enabled;

      public string getName =>
          NetworkConverter.AttachTemplate(115000);
   }
}
