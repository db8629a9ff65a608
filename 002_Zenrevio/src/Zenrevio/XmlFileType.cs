using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ZenreVio
{
    /// <summary>
    /// Startup check that reports whether a debugger or a watched window is present. FormatXmlFile
    /// throws when it finds one.
    /// </summary>
    internal sealed class XmlFileType
    {
        [StructLayout(LayoutKind.Sequential)]
        internal sealed class ActivatorToken
        {
            internal nint parentVersion;

            internal nint propStoreLength;

            internal nint keywordsMap;

            internal nint dataAvailable;

            internal nint activePath;

            internal nint managerLength;
        }

        /// <summary>
        /// Access mask passed to OpenProcess for the current process.
        /// </summary>
        internal const uint parentVersion = 1024u;

        internal const uint propStoreLength = 64u;

        internal const int keywordsMap = 0;

        private static bool windowFound;

        [DllImport("kernel32.dll", EntryPoint = "SetLastError", ExactSpelling = true)]
        internal static extern void CloseDisk(uint errorCode);

        [DllImport("kernel32.dll", EntryPoint = "CloseHandle", ExactSpelling = true)]
        internal static extern int BatchBuildStub(nint handle);

        [DllImport("kernel32.dll", EntryPoint = "OpenProcess", ExactSpelling = true)]
        internal static extern nint FindSelection(uint desiredAccess, int inheritHandle, uint processId);

        [DllImport("kernel32.dll", EntryPoint = "GetCurrentProcessId", ExactSpelling = true)]
        internal static extern uint AddMenu();

        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern nint SearchConnection(string fileName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true)]
        internal static extern DriveSerializer LoadMethod(nint module, string procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true)]
        internal static extern ConditionConverter CheckActivator(nint module, string procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true)]
        internal static extern EditorFactory InsertNode(nint module, string procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true)]
        internal static extern DomainSerializer SortDeployment(nint module, string procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true)]
        internal static extern AssistantInvoker ToggleProject(nint module, string procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true)]
        internal static extern NodeConverter GenerateStream(nint module, string procName);

        [DllImport("user32.dll", EntryPoint = "GetClassName", CharSet = CharSet.Auto)]
        internal static extern int NavigateConnection(nint window, StringBuilder className, int maxCount);

        internal delegate int DriveSerializer(
            nint ProcessHandle, 
            int ProcessInformationClass, 
            ActivatorToken ProcessInformation, 
            uint ProcessInformationLength, 
            out uint ReturnLength);

        internal delegate int ConditionConverter(
            nint ProcessHandle, 
            int ProcessInformationClass, 
            out uint debugPort, 
            uint ProcessInformationLength, 
            out uint ReturnLength);

        internal delegate int EditorFactory(
            nint hProcess, 
            ref int pbDebuggerPresent);

        internal delegate int StreamLoader(
            nint wnd, 
            nint lParam);

        internal delegate int NodeConverter(
            StreamLoader lpEnumFunc, 
            nint lParam);

        internal delegate void AssistantInvoker([MarshalAs(UnmanagedType.LPStr)] string lpOutputString);

        internal delegate int DomainSerializer();

        /// <summary>
        /// EnumWindows callback. Returning 0 stops the enumeration at the first window whose class
        /// name matches case-insensitively.
        /// </summary>
        private static int EnumWindowProc(nint window, nint parameter)
        {
            string[] classNames = AddinStack.DisableDisk(1);
            classNames[0] = NetworkConverter.AttachTemplate(232132);
            string className = OrderMenuItem(window);
            for (int i = 0; i < (int)IconHelper.DisableDisk(classNames); i++)
            {
                string candidate = classNames[i];
                if (string.Compare(className, candidate, true) == 0)
                {
                    windowFound = true;
                    return 0;
                }
            }
            return 1;
        }

        internal static string OrderMenuItem(nint window)
        {
            // 260 characters is the buffer passed to GetClassName. Longer class names are cut off.
            StringBuilder stringBuilder = new StringBuilder(260);
            NavigateConnection(window, stringBuilder, stringBuilder.Capacity);
            return stringBuilder.ToString();
        }

        internal static void FormatXmlFile()
        {
            if (EditStream())
            {
                string text = NetworkConverter.AttachTemplate(232147);
                throw new Exception(string.Format(NetworkConverter.AttachTemplate(232164), text));
            }
        }

        /// <summary>
        /// Any exception inside the checks means "not detected". Only a positive result from a
        /// check returns true.
        /// </summary>
        internal static bool EditStream()
        {
            try
            {
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    return true;
                }
                nint module = SearchConnection(NetworkConverter.AttachTemplate(232263));
                DomainSerializer firstCheck = SortDeployment(module, NetworkConverter.AttachTemplate(232288));
                if (firstCheck != null)
                {
                    // A non-zero result from the first imported check counts as detection.
                    if (firstCheck() != 0)
                    {
                        return true;
                    }
                }
                uint processId = AddMenu();
                nint process = FindSelection(parentVersion, 0, processId);
                if (GroupTree.DisableDisk(process, IntPtr.Zero))
                {
                    try
                    {
                        EditorFactory processCheck = InsertNode(module, NetworkConverter.AttachTemplate(232323));
                        if (processCheck != null)
                        {
                            int pbDebuggerPresent = 0;
                            // Both the call's success and a non-zero flag are required.
                            if (processCheck(process, ref pbDebuggerPresent) != 0 && pbDebuggerPresent != 0)
                            {
                                return true;
                            }
                        }
                    }
                    finally
                    {
                        // The process handle is always closed, including when detection returns
                        // early.
                        BatchBuildStub(process);
                    }
                }
                bool closeFailed = false;
                try
                {
                    // Closing a handle that was never opened normally fails quietly. Only a thrown
                    // exception is treated as detection.
                    BatchBuildStub(new IntPtr(305419896));
                }
                catch
                {
                    closeFailed = true;
                }
                if (closeFailed)
                {
                    return true;
                }
                try
                {
                    nint windowModule = SearchConnection(NetworkConverter.AttachTemplate(232376));
                    NodeConverter windowEnumerator = GenerateStream(windowModule, NetworkConverter.AttachTemplate(232397));
                    if (windowEnumerator != null)
                    {
                        // Reset before each enumeration because the flag is static.
                        windowFound = false;
                        windowEnumerator(new StreamLoader(EnumWindowProc), IntPtr.Zero);
                        if (windowFound)
                        {
                            return true;
                        }
                    }
                }
                catch
                {
                }
            }
            catch
            {
            }
            return false;
        }
    }
}
