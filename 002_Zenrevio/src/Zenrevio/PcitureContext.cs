/*
 * Reports an exception. It builds the user-facing text, then extends it for the log with the
 * message, each inner exception's message and a location from the stack trace. It logs the result
 * and may show a message box; the public static flag, when set, suppresses the box.
 */
using System;
using System.Windows.Forms;
using BeldaLor;
using System.Diagnostics;

namespace ZenreVio
{
    public static class PcitureContext
    {
        public static bool parentVersion;

        public static DialogResult AttachTemplate(this Exception parentVersion, bool propStoreLength = true, string keywordsMap = "", string dataAvailable = "")
        {
            try
            {
                var raw = FunctionDesigner.LoadMethod(parentVersion, keywordsMap, dataAvailable);

                var log = raw;
                if (!parentVersion.Message.StartsWith(NetworkConverter.AttachTemplate(15415)))
                {
                    log = ComponentInfo.DisableDisk(log, string.Format(NetworkConverter.AttachTemplate(15452), parentVersion.Message));
                }

                log = parentVersion.FormatContext(log);
                log = ComponentInfo.DisableDisk(log, string.Format(NetworkConverter.AttachTemplate(15461), ProjectStream.DisableDisk(parentVersion)));

                BeldaLor.Log.log(FunctionDesigner.CheckActivator, log, false);

                // The box shows the short text, not the log text, and only when the caller asks
                // for it and the static flag is false; otherwise OK is returned.
                if ((propStoreLength) && (!PcitureContext.parentVersion))
                    return parentVersion.DetachPciture(raw);
            }
            catch (Exception)
            {
                // Any failure while reporting is caught so the report itself does not throw; an
                // attached debugger stops here.
                if (Debugger.IsAttached)
                    Debugger.Break();
            }

            return DialogResult.OK;
        }

        private static string FormatContext(this Exception parentVersion, string propStoreLength)
        {
            if (parentVersion.InnerException != null)
            {
                propStoreLength = WindowFactory.DisableDisk(propStoreLength, NetworkConverter.AttachTemplate(15486), parentVersion.InnerException.Message);
                // Recurses down the InnerException chain, so with two nested inner exceptions both
                // messages are appended, the outer one first.
                return parentVersion.InnerException.FormatContext(propStoreLength);
            }
            return propStoreLength;
        }

        private static DialogResult DetachPciture(this Exception parentVersion, string propStoreLength)
        {           
            if (null != NetworkManager.DisableDisk(parentVersion))
                return MessageBox.Show(propStoreLength, FunctionDesigner.SearchConnection, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
            else
                return MessageBox.Show(propStoreLength, FunctionDesigner.SearchConnection, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
