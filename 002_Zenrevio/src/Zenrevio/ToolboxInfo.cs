/*
 * Indicators kept in a static map keyed by remote id.
 */
using BeldaLor;
using CyvoTor;
using ObdeTro;
using System.Collections.Generic;

namespace ZenreVio
{
   public sealed class ToolboxInfo : Indicator
   {
      public static Dictionary<RemoteControlEnum, ToolboxInfo> indicators = new Dictionary<RemoteControlEnum, ToolboxInfo>();
      private IndicatorState input;

      /// <summary>An indicator known under its remote id; it shows the state last pushed in.</summary>
      public ToolboxInfo(string name, RemoteControlEnum id, GlobalEntityEnum entity, Domain domain)
          : base(name, GlobalEntityId.fromEnum(entity), domain, () => indicators[id].GetIndicatorState())
      {
         // A later indicator with the same id replaces the earlier one in the map. Because the
         // base getter looks up indicators[id] at read time, the earlier indicator then shows the
         // later one's state.
         indicators[id] = this;
      }

      public void OrderAddin(IndicatorState state)
      {
         this.input = state;
      }

      private IndicatorState GetIndicatorState() =>
          this.input;
   }
}
