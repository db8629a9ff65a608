using BeldaLor;
using LogicNP.CryptoLicensing;
using CyvoTor;
using ObdeTro;
using System.Collections.Generic;

namespace ZenreVio
{
   /// <summary>
   /// A remote-controllable gate whose state is set from outside and read back privately.
   /// </summary>
   public sealed class WindowLoader : IOGate
   {
      private bool newState;
      public static Dictionary<RemoteControlEnum, WindowLoader> remoteGates = new Dictionary<RemoteControlEnum, WindowLoader>();
      private RemoteControlEnum controlId;

      /// <summary>
      /// A gate known under its remote id; it is on while the remote panel last set it so.
      /// </summary>
      public WindowLoader(string name, Domain domain, GlobalEntityEnum entity, RemoteControlEnum controlId)
          : base(name, domain, entity, () => remoteGates[controlId].GetState())
      {
         this.controlId = controlId;
         remoteGates[controlId] = this;
      }

      /// <summary>
      /// Returns null for ids that were never registered, so callers must check the result.
      /// </summary>
      public static WindowLoader DeleteSelection(RemoteControlEnum id) => 
          (remoteGates.ContainsKey(id) ? remoteGates[id] : null);

      public void EditEditor(bool stateParam)
      {
         this.newState = stateParam;
      }

      private bool GetState() => 
          this.newState;
   }
}
