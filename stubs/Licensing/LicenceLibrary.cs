// Stands in for the licensing library that 002's licence code calls: its native licence calls (FormConverter,
// the handle ClientEventArgs), its key coding (NavigatorType, StateQueue, FromReference, BaseQueue,
// BitmapDictionary, CRC64ITH), its licence store (CyvoTor.LicenseManager, ResourceEditor, ClientInformation), its grace
// periods and its clock. No source or registry holds it. It always refuses: no handle opens, no key decodes or
// encodes, no licence is found or stored, and nothing passes a check.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ZenreVio
{
    /// <summary>The library's native calls. Every status it reports is the failure -1.</summary>
    internal static class FormConverter
    {
        private const int Refused = -1;

        internal static void CheckFunction(IntPtr owner, string path, string environment, string hostInfo)
        {
        }

        internal static IntPtr JoinContext(IntPtr owner, string product, string version, int count)
        {
            return IntPtr.Zero;
        }

        internal static int ExtractFile(IntPtr license)
        {
            return Refused;
        }

        internal static int SaveAssistant(IntPtr license)
        {
            return Refused;
        }

        internal static int BuildBuilder(IntPtr owner, string url, string key, string hostInfo)
        {
            return Refused;
        }

        internal static IntPtr OrderAssistant(IntPtr license)
        {
            return IntPtr.Zero;
        }

        internal static IntPtr ViewAssistant(IntPtr license, IntPtr owner, byte[] buffer)
        {
            return IntPtr.Zero;
        }

        internal static void SplitPlugin(IntPtr license)
        {
        }

        /// <summary>The text a native call returned (null for none).</summary>
        internal static string PrintResource(IntPtr text)
        {
            return text == IntPtr.Zero ? null : Marshal.PtrToStringAnsi(text);
        }
    }

    /// <summary>The decoded content of a licence key. No key decodes.</summary>
    internal sealed class NavigatorType
    {
        /// <summary>The grace period a licence takes when it sets none: none.</summary>
        internal static readonly int? ImmutablePoints = null;

        public ClientQueue ProductVersion;
        public CyvoTor.Lic.Core.LicenseType Type;
        public string ActivationKey;
        public DateTime? IssuedExpirationDate;
        public DateTime? IssuedDate;
        public string Version;
        public bool VersionDateBased;
        public string UpgradeVersion;
        public int? GracePeriodOverride;
        public DateTime? LicenseExpiration;
        public int DaysUntilLicenseExpiration;
        public string CustomerName;
        public string CompanyName;
        public string CustomerEmail;
        public IList<ToolboxQueue> PurchasedOptions;

        private NavigatorType()
        {
        }

        internal static NavigatorType DecodeLicenseCore(IntPtr version, IntPtr expiryDate, ClientQueue product, string locationKey)
        {
            throw new StreamCollection(FunctionDesigner.ErrorCodes.InvalidKeyFormatTamperingDetected);
        }

        internal static DateTime? DecodeDate(string expiryDate)
        {
            throw new StreamCollection(FunctionDesigner.ErrorCodes.InvalidKeyFormatTamperingDetected);
        }
    }

    /// <summary>The key coder's text step. It codes nothing.</summary>
    internal static class StateQueue
    {
        internal static string Convert(string text)
        {
            throw new StreamCollection(FunctionDesigner.ErrorCodes.InvalidKeyFormatTamperingDetected);
        }
    }

    /// <summary>The key coder's scrambling steps. They code nothing.</summary>
    internal static class FromReference
    {
        internal static string InstallDirectory(string text, int length, int versionLength)
        {
            throw new StreamCollection(FunctionDesigner.ErrorCodes.InvalidKeyFormatTamperingDetected);
        }

        internal static string LaunchSource(string text)
        {
            throw new StreamCollection(FunctionDesigner.ErrorCodes.InvalidKeyFormatTamperingDetected);
        }
    }

    /// <summary>The checksum of a licence file's header line. It computes none.</summary>
    internal static class CRC64ITH
    {
        internal static string SortDeployment(int length, string text)
        {
            throw new StreamCollection(FunctionDesigner.ErrorCodes.InvalidKeyFormatTamperingDetected);
        }
    }

    /// <summary>The check of a coded licence version. No version passes.</summary>
    internal static class BaseQueue
    {
        internal static bool AddItemMenu(string version)
        {
            return false;
        }
    }

    /// <summary>The library's grace periods: none.</summary>
    internal sealed class GracePeriods
    {
        public TimeSpan Proportional = TimeSpan.Zero;
        public TimeSpan GetGracePeriodDateTime = TimeSpan.Zero;
    }

    /// <summary>The library's clock: this machine's date.</summary>
    internal static class Arrow
    {
        internal static class PluginType
        {
            internal static DateTime DecodedRun
            {
                get { return DateTime.Now; }
            }
        }
    }

    /// <summary>The library's handle for licence calls. None opens.</summary>
    internal sealed class ClientEventArgs : IDisposable
    {
        public IntPtr Handle
        {
            get { return IntPtr.Zero; }
        }

        /// <summary>The licences of a product: the library is not there to ask.</summary>
        public OutlineTree FormatContext(ClientQueue product)
        {
            throw new StreamCollection(-1);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>The licences found for one product.</summary>
    internal sealed class OutlineTree
    {
        public IList<ControlStack> ValidLicenses = new List<ControlStack>();
        public IList<ControlStack> InvalidLicenses = new List<ControlStack>();
    }

    /// <summary>A licence key read by the library, and the stored key files. No key reads; none is stored.</summary>
    internal sealed class BitmapDictionary
    {
        public BitmapDictionary(string key)
        {
            throw new StreamCollection(FunctionDesigner.ErrorCodes.InvalidKeyFormatTamperingDetected);
        }

        public ControlStack LicenseDetails
        {
            get { return null; }
        }

        internal static IEnumerable<EmulatorEditor> DetachPciture()
        {
            return new EmulatorEditor[0];
        }
    }

    /// <summary>The keys activated on this machine: none.</summary>
    internal static class ClientInformation
    {
        internal static readonly IList<string> ActivationKeys = new List<string>();
    }

    /// <summary>A product's licence manager: what the library's store holds for it.</summary>
    internal sealed class ResourceEditor
    {
        public ResourceEditor(ImageProvider owner, DateTime licenseDate)
        {
        }

        public CyvoTor.LicenseInfo LicenseInfo
        {
            get { return CyvoTor.LicenseManager.Instance.LicenseInfo; }
        }

        /// <summary>The installed licences.</summary>
        public IList<ControlStack> SortDeployment()
        {
            return LicenseInfo.ActiveLicenses;
        }
    }

    /// <summary>The product names the library licenses.</summary>
    internal static class MonitorControl
    {
        internal static SymbolFactory SearchTreeView()
        {
            return new SymbolFactory { ProductName = new ClientQueue(CyvoTor.Lic.Core.LicenseType.Product), SubscriptionName = new ClientQueue(CyvoTor.Lic.Core.LicenseType.Subscription) };
        }
    }
}

namespace CyvoTor
{
    /// <summary>The library's licence store. It holds no licence.</summary>
    internal sealed class LicenseManager
    {
        public static readonly LicenseManager Instance = new LicenseManager();

        public LicenseInfo LicenseInfo { get; } = new LicenseInfo();
    }

    internal sealed class LicenseInfo
    {
        public IList<ZenreVio.ControlStack> ActiveLicenses { get; } = new List<ZenreVio.ControlStack>();

        public int ActivationCount
        {
            get { return 0; }
        }

        /// <summary>The end of the upgrade subscription, as shown: no licence, so none.</summary>
        public string CheckActivator
        {
            get { return string.Empty; }
        }

        /// <summary>Installing a licence: the library stores none.</summary>
        public void FindSelection(ZenreVio.ControlStack license)
        {
            throw new ZenreVio.StreamCollection(-1);
        }
    }
}
