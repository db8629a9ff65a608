/*
 * A licence-gated feature enabled by Feature13, whose initialised instance can be reached through
 * a static field.
 */
using LogicNP.CryptoLicensing;
using CyvoTor;

namespace ZenreVio
{
   public sealed class QueueTree : IFeature
   {
      private bool enabled;
      public static QueueTree keywordsCount;
      public QueueTree()
      {
      }

      public void init(IFeatureCheck featureCheck)
      {
         // Set in init rather than the constructor, so the static stays null until init runs.
         keywordsCount = this;
         this.enabled = featureCheck.hasFeature(LicenseFeatures.Feature13);
      }

      public void setup()
      {
      }

      public bool isEnabled =>
          this.enabled;

      public string getName =>
          NetworkConverter.AttachTemplate(34043);
   }
}
