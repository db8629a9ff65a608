/*
 * Turns entity identifiers into display names by using their string form, and builds an entity
 * identifier from an enumeration value through its integer.
 */
using System.Windows.Forms;
using GalveVio;


namespace SimSystem
{
    internal class EntityNameResolver : IEntityNameProvider
    {
        public string getName(BeldaLor.GlobalEntityId entityId)
        {
            try
            {
                return entityId.ToString();
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// The enum's underlying integer becomes the identifier's number.
        /// </summary>
        public static BeldaLor.GlobalEntityId ToEntityId(ObdeTro.GlobalEntityEnum entity)
        {
            return new BeldaLor.GlobalEntityId((int)entity);
        }
    }
}
