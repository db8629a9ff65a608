/*
 * Keeps two things: dictionaries of state values keyed by name for three axes, and four nullable
 * elevator and aileron values. It exposes these to report items and to registered hosts.
 * ResolveMethod merges incoming states into the stored dictionaries and ClearActivator overwrites
 * the four values, so readers see whatever was written last. When the feature is enabled, init
 * builds a two-position switch and registers three AxisStateHost objects, one per axis, which
 * reach the dictionaries through the static keywordsCount. Every access to a dictionary locks on
 * that dictionary, so a merge and a read of the same axis never run at once.
 */
using LogicNP.CryptoLicensing;
using BeldaLor;
using CyvoTor;
using ObdeTro;
using System.Collections.Generic;

namespace ZenreVio
{
   public sealed class ConfigStream : ProcessQueue
   {
      /// <summary>
      /// Assigned in the constructor. AxisStateHost reads the dictionaries only through this field,
      /// so if several instances exist, the hosts see the last one constructed.
      /// </summary>
      public static ConfigStream keywordsCount;
      /// <summary>
      /// These four values stay null until ClearActivator first runs.
      /// </summary>
      private double? elevatorTrimValue;
      private double? aileronTrimValue;
      private double? elevatorValue;
      private double? aileronValue;
      private bool featureEnabled;
      public Switch outputMap;
      /// <summary>
      /// State dictionaries for axes 0, 1 and 2. Each one also serves as its own lock object.
      /// </summary>
      private readonly Dictionary<string, object> firstAxisStates = new Dictionary<string, object>();
      private readonly Dictionary<string, object> secondAxisStates = new Dictionary<string, object>();
      private readonly Dictionary<string, object> thirdAxisStates = new Dictionary<string, object>();
      public ConfigStream()
      {
         keywordsCount = this;
      }

      public double? elevatorTrim
      {
         get => 
             this.elevatorTrimValue;
         private set => 
             this.elevatorTrimValue = value;
      }

      public double? aileronTrim
      {
         get => 
             this.aileronTrimValue;
         private set => 
             this.aileronTrimValue = value;
      }

      public double? elevator
      {
         get => 
             this.elevatorValue;
         private set => 
             this.elevatorValue = value;
      }

      public double? aileron
      {
         get => 
             this.aileronValue;
         private set => 
             this.aileronValue = value;
      }

      public override string getName =>
          NetworkConverter.AttachTemplate(115067);

      public override void init(IFeatureCheck featureCheck)
      {
         // base.init runs before the check below, which also reads base.isEnabled.
         base.init(featureCheck);
         this.featureEnabled = featureCheck.hasFeature(LicenseFeatures.Feature8);
         // Nothing below is created or registered unless the base feature or Feature8 is enabled,
         // so otherwise outputMap stays null and no hosts exist.
         if (this.isEnabled)
         {
            ConfigStream stream1 = this;
            string name = NetworkConverter.AttachTemplate(115098);
            GlobalEntityId input = StubDesigner.DisableDisk(GlobalEntityEnum.FCU);
            Domain inputDomain = Domain.FlightControls;
            // A new switch value of 1 passes true to DisablePane; any other value passes false.
            Switch.onChange changeFct = (oldValue, newValue) => ActivatorList.QuoteImage.DisablePane(newValue == 1);
            string[] positions = AddinStack.DisableDisk(2);
            positions[0] = NetworkConverter.AttachTemplate(20761);
            positions[1] = NetworkConverter.AttachTemplate(20768);
            stream1.outputMap = new Switch(name, input, inputDomain, changeFct, positions);
            // Hosts 0, 1 and 2 read firstAxisStates, secondAxisStates and thirdAxisStates
            // respectively, as chosen in AxisStateHost.
            SDKBindingAttribute.registerHost(NetworkConverter.AttachTemplate(115141), new AxisStateHost(0));
            SDKBindingAttribute.registerHost(NetworkConverter.AttachTemplate(115218), new AxisStateHost(1));
            SDKBindingAttribute.registerHost(NetworkConverter.AttachTemplate(115293), new AxisStateHost(2));
         }
      }

      /// <summary>
      /// True if either the base feature or Feature8 is licensed.
      /// </summary>
      public override bool isEnabled =>
          (base.isEnabled || this.featureEnabled);

      /// <summary>
      /// Merges rather than replaces. Keys in the input overwrite stored ones, keys absent from the
      /// input stay, and a null argument leaves that axis untouched. Example: stored {a:1, b:2}
      /// merged with {b:3} gives {a:1, b:3}.
      /// </summary>
      internal void ResolveMethod(Dictionary<string, object> firstStates, Dictionary<string, object> secondStates, Dictionary<string, object> thirdStates)
      {
         if (firstStates != null)
         {
            lock (this.firstAxisStates)
            {
               foreach (KeyValuePair<string, object> pair in firstStates)
               {
                  this.firstAxisStates[pair.Key] = pair.Value;
               }
            }
         }
         if (secondStates != null)
         {
            lock (this.secondAxisStates)
            {
               foreach (KeyValuePair<string, object> pair2 in secondStates)
               {
                  this.secondAxisStates[pair2.Key] = pair2.Value;
               }
            }
         }
         if (thirdStates != null)
         {
            lock (this.thirdAxisStates)
            {
               foreach (KeyValuePair<string, object> pair3 in thirdStates)
               {
                  this.thirdAxisStates[pair3.Key] = pair3.Value;
               }
            }
         }
      }

      /// <summary>
      /// PrintRegistry, SelectReference and LoadResource build the same report items over axes 0, 1
      /// and 2 respectively.
      /// </summary>
      internal IEnumerable<IS2ReportItem> PrintRegistry() => 
          this.BuildToolbar(this.firstAxisStates);

      internal IEnumerable<IS2ReportItem> SelectReference() => 
          this.BuildToolbar(this.secondAxisStates);

      internal IEnumerable<IS2ReportItem> LoadResource() => 
          this.BuildToolbar(this.thirdAxisStates);

      /// <summary>
      /// An iterator, so nothing runs until it is enumerated. Each item's getter locks and reads
      /// the dictionary when the getter is called, not when the item is made, so items show current
      /// state. A missing key gives "" for the first item and false for the other thirteen.
      /// </summary>
      private IEnumerable<IS2ReportItem> BuildToolbar(IDictionary<string, object> states)
      {
         // The only item flagged true; its getter returns the raw stored value rather than a
         // boolean.
         yield return new IS2ReportItem(NetworkConverter.AttachTemplate(226325), true,
             () => { lock (states) return states.ContainsKey(NetworkConverter.AttachTemplate(225960)) ? states[NetworkConverter.AttachTemplate(225960)] : ""; });
         // Thirteen state names. They share template numbers with the AxisStateHost properties,
         // except that 226340 appears only here and 225973 only in the host.
         string[] stateNames = AddinStack.DisableDisk(13);
         stateNames[0] = NetworkConverter.AttachTemplate(226004);
         stateNames[1] = NetworkConverter.AttachTemplate(226340);
         stateNames[2] = NetworkConverter.AttachTemplate(226015);
         stateNames[3] = NetworkConverter.AttachTemplate(226052);
         stateNames[4] = NetworkConverter.AttachTemplate(226075);
         stateNames[5] = NetworkConverter.AttachTemplate(226110);
         stateNames[6] = NetworkConverter.AttachTemplate(226141);
         stateNames[7] = NetworkConverter.AttachTemplate(226162);
         stateNames[8] = NetworkConverter.AttachTemplate(194305);
         stateNames[9] = NetworkConverter.AttachTemplate(226199);
         stateNames[10] = NetworkConverter.AttachTemplate(226212);
         stateNames[11] = NetworkConverter.AttachTemplate(226241);
         stateNames[12] = NetworkConverter.AttachTemplate(226284);
         foreach (string stateName in stateNames)
         {
            // Each getter captures its own key, so each item reads its own state name.
            string key = stateName;
            // True only when the key exists and CommandManager.DisableDisk returns true for its
            // value.
            yield return new IS2ReportItem(key, false,
                () => { lock (states) return states.ContainsKey(key) && CommandManager.DisableDisk(states[key]); });
         }
      }

      /// <summary>
      /// Parameters come in the order elevatorTrim, elevator, aileronTrim, aileron. All four are
      /// set together, so after the first call none of the properties is null.
      /// </summary>
      internal void ClearActivator(double elevatorTrimParam, double elevatorParam, double aileronTrimParam, double aileronParam)
      {
         this.elevatorValue = new double?(elevatorParam);
         this.aileronValue = new double?(aileronParam);
         this.elevatorTrimValue = new double?(elevatorTrimParam);
         this.aileronTrimValue = new double?(aileronTrimParam);
      }

      /// <summary>
      /// Registered with the SDK through registerHost. It holds only an axis index and reads state
      /// through ConfigStream.keywordsCount on every access.
      /// </summary>
      private sealed class AxisStateHost
      {
         private int axisIndex;
         internal AxisStateHost(int axisIndex)
         {
            this.axisIndex = axisIndex;
         }

         /// <summary>
         /// Index 0 picks the first dictionary, 1 the second, and any other value the third.
         /// </summary>
         private bool IsStateSet(string stateName)
         {
            Dictionary<string, object> states = (this.axisIndex == 0) ? keywordsCount.firstAxisStates : ((this.axisIndex == 1) ? keywordsCount.secondAxisStates : keywordsCount.thirdAxisStates);
            if (states == null)
            {
               return false;
            }
            lock (states)
            {
               // The && chain stops early: a missing key, or a null result from
               // ToolbarInvoker.DisableDisk, gives false without calling
               // CommandManager.DisableDisk.
               return (states.ContainsKey(stateName) && ((ToolbarInvoker.DisableDisk(states[stateName]) != null) && CommandManager.DisableDisk(states[stateName])));
            }
         }

         [SDKBinding("Status", "Axis state string")]
         public string FormatContext
         {
             get
             {
                 // Unlike IsStateSet there is no null check on the dictionary.
                 Dictionary<string, object> states = (this.axisIndex == 0) ? keywordsCount.firstAxisStates : ((this.axisIndex == 1) ? keywordsCount.secondAxisStates : keywordsCount.thirdAxisStates);
                 lock (states)
                 {
                     // A missing status key yields an empty string; otherwise the stored value is
                     // passed through OptionsLoader.DisableDisk.
                     return (states.ContainsKey(NetworkConverter.AttachTemplate(225960)) ? OptionsLoader.DisableDisk(states[NetworkConverter.AttachTemplate(225960)]) : "");
                 }
             }
         }

         /// <summary>
         /// Each boolean below is IsStateSet for one fixed key, so a state that was never merged
         /// reads as false.
         /// </summary>
         [SDKBinding("FollowingError", "Axis state Following Error")]
         public bool DetachPciture =>
             this.IsStateSet(NetworkConverter.AttachTemplate(225973));

         [SDKBinding("Fault", "Axis state Fault")]
         public bool CloseDisk =>
             this.IsStateSet(NetworkConverter.AttachTemplate(226004));

         [SDKBinding("ReadyToSwitchOn", "Axis state Ready to switch on")]
         public bool BatchBuildStub =>
             this.IsStateSet(NetworkConverter.AttachTemplate(226015));

         [SDKBinding("SwitchedOn", "Axis state Switched on")]
         public bool FindSelection =>
             this.IsStateSet(NetworkConverter.AttachTemplate(226052));

         [SDKBinding("OperationEnabled", "Axis state Operation enabled")]
         public bool AddMenu =>
             this.IsStateSet(NetworkConverter.AttachTemplate(226075));

         [SDKBinding("VoltageEnabled", "Axis state Voltage enabled")]
         public bool SearchConnection =>
             this.IsStateSet(NetworkConverter.AttachTemplate(226110));

         [SDKBinding("QuickStop", "Axis state Quick stop")]
         public bool LoadMethod =>
             this.IsStateSet(NetworkConverter.AttachTemplate(226141));

         [SDKBinding("SwitchOnDisabled", "Axis state Switch on disabled")]
         public bool CheckActivator =>
             this.IsStateSet(NetworkConverter.AttachTemplate(226162));

         [SDKBinding("Warning", "Axis state Warning")]
         public bool InsertNode =>
             this.IsStateSet(NetworkConverter.AttachTemplate(194305));

         [SDKBinding("Remote", "Axis state Remote")]
         public bool SortDeployment =>
             this.IsStateSet(NetworkConverter.AttachTemplate(226199));

         [SDKBinding("TargetReached", "Axis state Target reached")]
         public bool ToggleProject =>
             this.IsStateSet(NetworkConverter.AttachTemplate(226212));

         [SDKBinding("InternalLimitActive", "Axis state Internal limit active")]
         public bool GenerateStream =>
             this.IsStateSet(NetworkConverter.AttachTemplate(226241));

         [SDKBinding("SetpointAcknowledge", "Axis state Setpoint acknowledge")]
         public bool BatchBuildMethod =>
             this.IsStateSet(NetworkConverter.AttachTemplate(226284));
      }
   }
}
