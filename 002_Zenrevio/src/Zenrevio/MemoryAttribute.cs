using CyvoTor;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class MemoryAttribute : Action1Data
    {
        private string storedValue;

        public MemoryAttribute(string value)
        {
            Value = value;
        }

        public string Value
        {
            get
            {
                return storedValue;
            }
            private set
            {
                storedValue = value;
            }
        }

        /// <summary>
        /// Returns folder/fileName when that file does not exist. Otherwise it fills a numbered
        /// pattern from 1 upward until it finds a name that is not taken.
        /// </summary>
        public static string FormatContext(string folder, string fileName)
        {
            string path = Path.Combine(folder, fileName);
            if (!File.Exists(path))
            {
                return path;
            }
            return NextFreeName(Path.Combine(folder, string.Format(NetworkConverter.AttachTemplate(845), Path.GetFileNameWithoutExtension(fileName), Path.GetExtension(fileName))), 1);
        }

        /// <summary>
        /// Recurses once per taken name, so a very long run of existing files deepens the stack.
        /// </summary>
        private static string NextFreeName(string pattern, int index = 1)
        {
            string text = string.Format(pattern, index);
            if (File.Exists(text))
            {
                return NextFreeName(pattern, index + 1);
            }
            return text;
        }

        /// <summary>
        /// Add-ons go to a folder the user picks, and cancelling aborts the download. Other
        /// releases use the fixed InsertNode path.
        /// </summary>
        public static void DetachPciture(CyvoTor.ReleasesData release)
        {
            string text = string.Empty;
            if (release.IsAddOn)
            {
                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                folderBrowserDialog.Description = NetworkConverter.AttachTemplate(872);
                if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                text = FormatContext(folderBrowserDialog.SelectedPath, release.FileName);
            }
            else
            {
                text = ToolboxContext.BatchBuildStub.InsertNode;
            }
            StartDownload(release, text);
        }

        /// <summary>
        /// The worker does the download, and ShowDialog blocks the caller until the dialog closes.
        /// A thrown error leaves succeeded false, so the completion handler does nothing.
        /// </summary>
        private static void StartDownload(CyvoTor.ReleasesData release, string path)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            bool succeeded = false;
            AssistantConverter form = new AssistantConverter(release);
            backgroundWorker.DoWork += (sender, e) =>
            {
                try
                {
                    succeeded = ToolboxContext.BatchBuildStub.ToggleProject(release, path);
                }
                catch (Exception ex)
                {
                    ShowError(form, release, ex.Message);
                }
            };
            backgroundWorker.RunWorkerCompleted += (sender, e) =>
            {
                try
                {
                    if (succeeded)
                    {
                        if (release.IsAddOn)
                        {
                            form.FormatContext(NetworkConverter.AttachTemplate(218731), path);
                        }
                        else
                        {
                            ToolboxContext.BatchBuildStub.GenerateStream();
                            form.FormatContext(NetworkConverter.AttachTemplate(218778), "");
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowError(form, release, ex.Message);
                }
            };
            backgroundWorker.RunWorkerAsync();
            form.ShowDialog();
        }

        /// <summary>
        /// Value must parse as an int. Otherwise int.Parse throws FormatException.
        /// </summary>
        public override void AttachTemplate()
        {
            DetachPciture(LineTable.InsertNode(int.Parse(Value)));
        }

        private static void ShowError(AssistantConverter form, CyvoTor.ReleasesData release, string message)
        {
            if (!form.isClosing)
            {
                // The release version is shown only when a release is known. Nothing is written
                // after the user starts closing.
                form.FormatContext(string.Format(NetworkConverter.AttachTemplate(959), ((release != null) ? ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(1012), release.Version) : ""), message), "");
            }
        }
    }
}
