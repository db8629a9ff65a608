/*
 * Shuts the application down: DisableDisk first shows a blocking error box. Both entry points then
 * exit the message loop if one is running, or end the process with exit code 1 if not.
 */
namespace ZenreVio
{
    using System;
    using System.Windows.Forms;

    internal static class StoreSerializer
    {
        public static void DisableDisk()
        {
            DialogResult dia = MessageBox.Show(NetworkConverter.AttachTemplate(0x1d05), NetworkConverter.AttachTemplate(0x1db3), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            AttachTemplate();
        }

        public static void AttachTemplate()
        {
            StoreSerializer.FormatContext();
        }

        private static void FormatContext()
        {
            if (Application.MessageLoop)
            {
                // WinForms app
                Application.Exit();
            }
            else
            {
                Environment.Exit(1);
            }

            // Also ends the message loop of the current thread after the exit call above.
            Application.ExitThread();
        }
    }
}
