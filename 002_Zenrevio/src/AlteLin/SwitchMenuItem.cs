/*
 * Exposes one numbered state of a multi-state switch as a menu item: the constructor resolves the
 * switch from its global id and rejects anything else, then IsOn reads that index.
 */
using BeldaLor;
using System;

namespace AlteLin
{
    public class SwitchMenuItem : MenuItemBase
    {
        GlobalEntityId id;
        int index;
        MultiStateSwitch switchElement;

        /// <summary>
        /// Explicit implementation, so EntityId is reachable only through a MenuItemBase reference.
        /// </summary>
        int MenuItemBase.EntityId
        {
            get
            {
                return id._hQR2s3SaQRhVXNjQHvmB7X8a0vbA();
            }
        }

        public SwitchMenuItem(GlobalEntityId id, int index)
        {
            this.index = index;

            this.id = id;

            // The as-cast yields null when the lookup returns null or a non-switch element, and
            // both cases throw.
            switchElement = DeviceElement.FindById(id) as MultiStateSwitch;

            if (switchElement == null)
            {
                throw new Exception(id.ToString() + " is not a switch");
            }
        }

        public bool IsOn()
        {
            return switchElement._WJUJjWrJfEye2nM2QVwEE9nejD2m(index);
        }

        public string GetLabel()
        {
            // Index 2 gives the id's text followed by "[2]".
            return id.ToString() + "[" + index + "]";
        }
    }
}
