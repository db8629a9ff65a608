/*
 * Declares the contracts that the namespace's components implement: refresh, activation, profile
 * storage, XML persistence, hardware modules, selection, logging, authentication and an immutable
 * set. Hardware modules pair Windows Forms controls for configuration with XElement load and save,
 * and they map addresses and ports for each instance number. Only the signatures are fixed here,
 * so behaviour on null or missing data is left to each implementer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;
using CyvoTor;

namespace Dispatch
{
    internal interface IRefreshable
    {
        void Refresh();
    }

    public interface IProfileStore
    {
        void Reset();
        string GetCurrentProfile();
        bool TryLoadProfile(string profile);
    }

    internal interface IActivatable
    {
        bool IsActive();
        void Activate();
    }

    internal interface IItemProvider
    {
        IEnumerable<ProviderItem> GetItems();
    }

    internal interface ICalendarSource
    {
        Schedule GetSchedule(DateTime date);
    }

    /// <summary>
    /// ElementName is settable, so the owner chooses the name under which the object is read and
    /// written. LoadXml and SaveXml both receive an existing XElement rather than returning one.
    /// </summary>
    internal interface IXmlPersistable
    {
        string ElementName
        {
            get;
            set;
        }
        void LoadXml(XElement element);
        void SaveXml(XElement element);
    }

    public interface IHardwareModule
    {
        string DisplayName
        {
            get;
        }
        string Category
        {
            get;
        }
        string ConfigKey
        {
            get;
        }
        /// <summary>
        /// The instance number passed here and to getControls lets one module be asked for several
        /// numbered instances.
        /// </summary>
        IDeviceProvider createImplementor(int instance);
        void loadConfig(XElement element);
        IEnumerable<XElement> createConfig();
        bool updateFromControls();
        Control[] getControls(int instance);
        ControlKind needGateSelector(HardwareEntry entry);
        bool IsBoundTo(HardwareAddress address, IOElementType type);
        bool IsInputAddress(HardwareAddress address);
        string FormatAddress(bool isInput, int port, IOElementType type);
        IEnumerable<PortOption> ListPortOptions(HardwareEntry entry, bool isInput, IOElementType type);
        void ResetBindings();
    }

    public interface ISelectionTarget
    {
        void Select(int index);
    }

    internal interface ILogger
    {
        void LogError(string message, Exception exception, log4net.Core.ErrorCode errorCode);
        void LogErrorWithException(string message, Exception exception);
        void LogMessage(string message);
    }

    public interface IToggleable
    {
        bool IsOn();
    }

    internal interface IAuthenticator
    {
        void Authenticate(IApiClient client, IBlobStorage request);
    }

    /// <summary>
    /// Add, Remove and each set operation return an IImmutableSet&lt;T&gt;, so callers should keep
    /// the returned set as the result. Count comes from IReadOnlyCollection&lt;T&gt;.
    /// </summary>
    internal interface IImmutableSet<T> : IEnumerable<T>, IReadOnlyCollection<T>, System.Collections.IEnumerable
    {
        IImmutableSet<T> Copy();
        bool Contains(T value);
        IImmutableSet<T> Add(T value);
        IImmutableSet<T> Remove(T value);
        bool TryGetMatch(T equalValue, out T actualValue);
        IImmutableSet<T> Union(IEnumerable<T> other);
        IImmutableSet<T> Intersect(IEnumerable<T> other);
        IImmutableSet<T> Except(IEnumerable<T> other);
        IImmutableSet<T> SymmetricDifference(IEnumerable<T> other);
        bool IsSubsetOf(IEnumerable<T> other);
        bool IsSupersetOf(IEnumerable<T> other);
        bool IsProperSubsetOf(IEnumerable<T> other);
        bool IsProperSupersetOf(IEnumerable<T> other);
        bool Overlaps(IEnumerable<T> other);
        bool SetEquals(IEnumerable<T> other);
    }
}
