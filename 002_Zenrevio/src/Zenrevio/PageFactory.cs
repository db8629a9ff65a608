/*
 * Owns a license handle for one product. The constructor opens it from the product name, status
 * checks turn any nonzero result into StreamCollection, and Dispose releases it. Other methods
 * read a key text from the handle, combine it into a ControlStack, or run a step that returns an
 * int.
 */
using System;

namespace ZenreVio
{
    internal sealed class PageFactory : IDisposable
    {
        public IntPtr License
        {
            get { return propStoreLength; }
            private set { propStoreLength = value; }
        }

        private void FormatContext(ClientQueue parentVersion)
        {
            // Setup runs before the handle is opened. The handle is then taken for the product's
            // name and its status checked at once, so a constructor that returns holds a handle
            // whose status was zero.
            FormConverter.CheckFunction(this.parentVersion, null, null, new LineResolver().DisableDisk());
            License = FormConverter.JoinContext(this.parentVersion, parentVersion.Name, string.Empty, 1);
            var statusCode = FormConverter.ExtractFile(License);
            if (statusCode != 0)
            {
                throw new StreamCollection(statusCode);
            }
        }

        public ControlStack DetachPciture(CyvoTor.Lic.Core.LicenseType parentVersion, ClientQueue propStoreLength)
        {
            var key = AddMenu();
            return new ControlStack(this.parentVersion, License, propStoreLength, key);
        }

        public PageFactory(IntPtr parentVersion, ClientQueue propStoreLength)
        {
            this.parentVersion = parentVersion;
            FormatContext(propStoreLength);
        }

        private void CloseDisk()
        {
            // The release and the reset to IntPtr.Zero run only when GroupTree.DisableDisk reports
            // true for the handle against IntPtr.Zero.
            if (!GroupTree.DisableDisk(License, IntPtr.Zero)) return;

            FormConverter.SplitPlugin(License);
            License = IntPtr.Zero;
        }

        public int BatchBuildStub()
        {
            return FindSelection();
        }

        private int FindSelection()
        {
            var key = AddMenu();

            var status = FormConverter.SaveAssistant(License);
            // A nonzero status throws before any info text is built or the final call is made.
            if (status != 0)
            {
                throw new StreamCollection(status);
            }

            var info = string.Format(NetworkConverter.AttachTemplate(11605), new LineResolver().DisableDisk());
            return FormConverter.BuildBuilder(parentVersion, NetworkConverter.AttachTemplate(7779), key, info);
        }

        public string AddMenu()
        {
            return FormConverter.PrintResource(FormConverter.OrderAssistant(License));
        }

        public string SearchConnection()
        {
            // When MenuItemSet.DisableDisk reports true for the handle against IntPtr.Zero, a
            // fixed text is returned without touching the handle. Otherwise a text is read using a
            // buffer from PluginOptions.DisableDisk(512).
            return !MenuItemSet.DisableDisk(License, IntPtr.Zero)
                       ? FormConverter.PrintResource(FormConverter.ViewAssistant(License, parentVersion, PluginOptions.DisableDisk(512)))
                       : NetworkConverter.AttachTemplate(11620);
        }

        public void Dispose()
        {
            CloseDisk();
        }

        private readonly IntPtr parentVersion;
        private IntPtr propStoreLength = IntPtr.Zero;
    }
}
