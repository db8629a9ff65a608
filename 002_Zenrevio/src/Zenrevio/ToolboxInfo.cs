using CyvoTor;
using ObdeTro;
using System.Collections.Generic;

namespace ZenreVio
{
   /// <summary>
   /// An indicator whose state is pushed in through OrderAddin; all instances share a static lookup
   /// by remote control id.
   /// </summary>
   public sealed class ToolboxInfo : Indicator
   {
      public static Dictionary<RemoteControlEnum, ToolboxInfo> indicators = new Dictionary<RemoteControlEnum, ToolboxInfo>();
      private IndicatorState input;
      public void OrderAddin(IndicatorState state)
      {
         this.input = state;
      }

      /// <summary>
      /// Returns null until OrderAddin has been called.
      /// </summary>
      private IndicatorState GetIndicatorState() =>
          this.input;
   }
}
