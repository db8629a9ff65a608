using System;

namespace AlteLin
{
    class ReleaseItem
    {
        /// <summary>
        /// NEW, OPEN and VIEWED are the values 0 to 2, so a default-initialised status reads as
        /// NEW.
        /// </summary>
        public enum ReleaseStatus
        {
            NEW,
            OPEN,
            VIEWED
        }
        public ReleaseStatus Status;
        public bool IsViewed;
        public DateTime Timestamp;
        public int HashCode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return GetHashCode(); } }
        public string Title;
        public string Description;
        public ReleaseItem(String title, String description)
        {
            Status = ReleaseStatus.NEW;
            IsViewed = false;
            Title = title;
            // Local time at construction, not UTC.
            Timestamp = System.DateTime.Now;
            Description = description;
        }
    }
}
