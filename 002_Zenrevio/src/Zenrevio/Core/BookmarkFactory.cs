/*
 * Holds three settings behind plain get/set properties: a site value, a beta-release flag and an
 * integer schedule. DetachPciture gets an options object through a stored delegate and builds a
 * filled instance. Two of the values are copied from those options, while the site is always built
 * from a fixed value.
 */
namespace ZenreVio.Core
{
    internal sealed class BookmarkFactory
    {
        private EmulatorSite currentVersion;

        private bool includeBetaReleases;

        private int updateSchedule;

        public EmulatorSite CurrentVersion
        {
            get
            {
                return currentVersion;
            }
            set
            {
                currentVersion = value;
            }
        }

        public bool IncludeBetaReleases
        {
            get
            {
                return includeBetaReleases;
            }
            set
            {
                includeBetaReleases = value;
            }
        }

        public int UpdateSchedule
        {
            get
            {
                return updateSchedule;
            }
            set
            {
                updateSchedule = value;
            }
        }

        public static BookmarkFactory DetachPciture()
        {
            OptionsProvider options = ToolboxContext.CloseDisk.Invoke();
            // The object initializer runs the setters after construction, so until then the fields
            // hold their defaults: null, false and 0.
            return new BookmarkFactory
            {
                CurrentVersion = new EmulatorSite(PcitureStack.InsertNode),
                IncludeBetaReleases = options.IncreaseQueue,
                UpdateSchedule = options.HideNetwork
            };
        }
    }
}
