/*
 * Turns a GlobalEntityEnum into a GlobalEntityId by its integer value, and names an id by casting
 * back and taking the enum member's name.
 */
using BeldaLor;
using ObdeTro;

namespace ZenreVio
{
   public sealed class StubDesigner : IEntityNameProvider
   {
      public StubDesigner()
      {
      }

      public string getName(GlobalEntityId id) => 
          ((GlobalEntityEnum) id.GetId()).ToString();

      public static GlobalEntityId DisableDisk(GlobalEntityEnum id) => 
          new GlobalEntityId((int) id);
   }
}
