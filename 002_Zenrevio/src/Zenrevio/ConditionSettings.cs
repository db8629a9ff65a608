/*
 * Holds one item's view state. The constructor sets status to NEW, the not-in-view flag, the given
 * text and version, and LastViewed.
 */
using System;

namespace ZenreVio
{
    sealed class ConditionSettings
    {
        #region Enums
        public enum statusEnum { NEW, OPEN, VIEWED };
        #endregion

        #region Properties
        public statusEnum status;
        public bool inView;
        public DateTime LastViewed; 
        public string dataAvailable;
        public string version;
        #endregion

        #region Initialization
        public ConditionSettings(string idtext, string version)
        {
            this.status = statusEnum.NEW; 
            this.inView = false;// was not viewed
            this.dataAvailable = idtext; 

            // Local time at construction, not at an actual view.
            this.LastViewed = DateTime.Now; 
            this.version = version; 
        }
        #endregion

        #region Methods
        /// <summary>
        /// The default hash differs per instance, so two objects with equal fields usually get
        /// different values.
        /// </summary>
        public int ListPrefix { get => GetHashCode(); } 
        #endregion
    }
}
