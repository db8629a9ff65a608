using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using Microsoft.CSharp;

namespace Suite.Tests
{
    /// <summary>Starts the suite's built programs from bin/ as processes in scratch folders.</summary>
    internal static class Programs
    {
        public static readonly string Bin = Path.GetDirectoryName(typeof(Programs).Assembly.Location);

        public static string Scratch()
        {
            var dir = Path.Combine(Path.GetTempPath(), "suite-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A loopback port nothing listens on now.</summary>
        public static int FreePort()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Runs an .exe under mono with the given working folder; kills it after the timeout.</summary>
        public static bool Run(string exe, string args, string workDir, int timeoutMs)
        {
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args) { WorkingDirectory = workDir, UseShellExecute = false };
            using (var p = Process.Start(psi))
            {
                if (p.WaitForExit(timeoutMs)) return true;
                p.Kill();
                return false;
            }
        }

        /// <summary>Compiles a console program whose Main is the given body.</summary>
        public static void Compile(string exePath, string mainBody)
        {
            var result = new CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters { GenerateExecutable = true, OutputAssembly = exePath },
                "class P { static void Main(string[] args) { " + mainBody + " } }");
            if (result.Errors.HasErrors) throw new InvalidOperationException(result.Errors[0].ToString());
        }
    }
}
