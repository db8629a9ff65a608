using System.Windows.Forms;

namespace CyvoTor
{
    /// <summary>
    /// The "release notes" link of a release: a click shows the release's notes under its version.
    /// </summary>
    public class ViewReleaseNotesAction : Action1Data
    {
        public string Text { get; set; }

        public string ReleaseNotes { get; set; }

        public string Version { get; set; }

        public override void AttachTemplate()
        {
            MessageBox.Show(ReleaseNotes, Version);
        }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// A release's download link ("upgrade &amp; install", "buy", "trial", "download pdf"). It
    /// carries only its text, not its release, so a click starts nothing here; the download that
    /// knows its release by number is MemoryAttribute.
    /// </summary>
    public class DownloadAction : Action1Data
    {
        public string Text { get; set; }

        public override void AttachTemplate()
        {
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
