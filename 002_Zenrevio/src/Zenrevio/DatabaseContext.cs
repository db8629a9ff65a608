/*
 * Exposes a form with its progress bar, status label and download button, all read-only.
 */
using System.Windows.Forms;

namespace ZenreVio
{
    interface DatabaseContext
    {
        ProgressBar getProgressBar { get; }
        Form getTheForm { get; }
        Label getStatus { get; }
        Button getDownloadButton { get; }
    }
}
