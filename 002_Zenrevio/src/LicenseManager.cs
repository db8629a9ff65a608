/*
 * Holds a manager's license records and context entries, and answers license queries over them:
 * active, default, parent and plain license, expiry date, owner, title, description, id and
 * modules. Nearly every member with logic works the same way. It passes a fixed integer to
 * Module1.Invoke.Invoke, casts the returned object to a private delegate type declared at the end
 * of the class, and calls it, passing this as the first argument for instance members. The
 * constructor creates both lists before calling InitializeTimer. Four static flags are shared by
 * every instance, and three nested classes hold per-record predicates and selectors that use the
 * same call pattern.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using GalveVio;
using CyvoTor.Lic.Core;

/// <summary>
/// Internal, so only code in the same assembly can construct it or call its members, including the
/// internal static string helpers further down.
/// </summary>
internal class LicenseManager
{
	/// <summary>
	/// Backing list for Licenses, assigned an empty List in the constructor. The setter is private,
	/// so only this class can replace the list, but callers holding the returned reference can
	/// still add or remove records.
	/// </summary>
	private IList<LicenseRecord> _licenses;
	/// <summary>
	/// Backing list for Entries, with the same ownership as _licenses: created empty by the
	/// constructor and replaceable only inside this class.
	/// </summary>
	private IList<LicenseContext2> _entries;
	/// <summary>
	/// Starts true, while the other three flags start false. Being static, the value is shared by
	/// every LicenseManager, and only this class can change it through the private IsInitialized
	/// setter.
	/// </summary>
	private static bool _isInitialized = true;
	/// <summary>
	/// This flag and the two below are static with public setters, so any caller can change them,
	/// and the change is seen by every instance at once.
	/// </summary>
	private static bool _isTrialMode;
	private static bool _isOfflineMode;
	private static bool _requiresActivation;

	public IList<LicenseRecord> Licenses
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this._licenses;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set
		{
			this._licenses = value;
		}
	}

	public IList<LicenseContext2> Entries
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this._entries;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set
		{
			this._entries = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public LicenseManager() {
		// Both lists are created before InitializeTimer runs, so a new manager starts with two
		// empty lists rather than null ones.
		this.Licenses = new List<LicenseRecord>();
		this.Entries = new List<LicenseContext2>();
		this.InitializeTimer();
	}

	public static bool IsInitialized
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return LicenseManager._isInitialized;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set
		{
			LicenseManager._isInitialized = value;
		}
	}

	public static bool IsTrialMode
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return LicenseManager._isTrialMode;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			LicenseManager._isTrialMode = value;
		}
	}

	public static bool IsOfflineMode
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return LicenseManager._isOfflineMode;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			LicenseManager._isOfflineMode = value;
		}
	}

	public static bool RequiresActivation
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return LicenseManager._requiresActivation;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			LicenseManager._requiresActivation = value;
		}
	}

	/// <summary>
	/// Looks up the handler for its integer, casts it to AddLicenseHandler and calls it with this
	/// manager and the record; how the record is stored is decided by that handler. The bare catch
	/// rethrows unchanged, so any exception from the lookup, the cast or the handler reaches the
	/// caller with its original stack trace.
	/// </summary>
	public void AddLicense(LicenseRecord aa) {
        try {
            ((LicenseManager.AddLicenseHandler)Module1.Invoke.Invoke(14838)).Invoke(this, aa);
        } catch {
            throw;
        }
    }

	/// <summary>
	/// Same dispatch as AddLicense but with a bool argument; which state the bool affects is
	/// decided by the handler, not by this wrapper.
	/// </summary>
	public void SetFlag(bool aa) {
        try {
            ((LicenseManager.SetFlagHandler)Module1.Invoke.Invoke(14839)).Invoke(this, aa);
        } catch {
            throw;
        }
    }

	/// <summary>
	/// Passes a fixed delay value to TimerHost.SetDelay on every construction; how that value is
	/// used is up to TimerHost.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void InitializeTimer() {
		TimerHost.SetDelay(1860);
	}

	/// <summary>
	/// Reads ActiveLicense on every access, so each check runs that property's handler again. It is
	/// true exactly when that handler returns a non-null record.
	/// </summary>
	public bool HasActiveLicense
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.ActiveLicense != null;
		}
	}

	public string Title
	{
		get {
            try {
                // Each read calls the handler anew; nothing is cached in this class, so two reads
                // can differ if the manager's state changes in between.
                return ((LicenseManager.GetTitleHandler)Module1.Invoke.Invoke(14840)).Invoke(this);
            } catch {
                throw;
            }
        }
	}

	/// <summary>
	/// Returns whatever LicensingInfo the handler builds for this manager; the wrapper adds no null
	/// check of its own.
	/// </summary>
	public LicensingInfo GetLicensingInfo() {
        try {
            return ((LicenseManager.GetInfoHandler)Module1.Invoke.Invoke(14841)).Invoke(this);
        } catch {
            throw;
        }
    }

	public string Description
	{
		// Forwards to the private GetDescription, which does the dispatch; the property adds no
		// logic.
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.GetDescription();
		}
	}

	/// <summary>
	/// Private per-record text handler; the record is passed as the second argument, after this.
	/// </summary>
	private string ComputeText(LicenseRecord aa) {
        try {
            return ((LicenseManager.ComputeTextHandler)Module1.Invoke.Invoke(14842)).Invoke(this, aa);
        } catch {
            throw;
        }
    }

	private string GetDescription() {
        try {
            return ((LicenseManager.GetDescriptionHandler)Module1.Invoke.Invoke(14843)).Invoke(this);
        } catch {
            throw;
        }
    }

	public string Id {
        get
        {
			try
			{
                return ((GetIdHandler)Module1.Invoke.Invoke(14844)).Invoke(this);
            }
			catch
			{
                throw;
            }
        }
	}

	/// <summary>
	/// Both strings go to the handler in the order aa, ab, so swapping them at a call site changes
	/// what the handler receives.
	/// </summary>
	private string BuildKey(string aa, string ab) {
        try {
            return ((BuildKeyHandler)Module1.Invoke.Invoke(14845)).Invoke(this, aa, ab);
        } catch {
            throw;
        }
    }

	/// <summary>
	/// Returns nothing, so any text it produces must be written by the handler into the supplied
	/// StringBuilder.
	/// </summary>
	private void AppendLicenseType(StringBuilder aa, string ab, LicenseType ac) {
        try {
            ((AppendLicenseTypeHandler)Module1.Invoke.Invoke(14846)).Invoke(this, aa, ab, ac);
        } catch {
            throw;
        }
    }

	/// <summary>
	/// Returns the handler's sequence as is; if that sequence is lazy, its work runs when the
	/// caller enumerates it, not during this call.
	/// </summary>
	public IEnumerable<TrieNode> GetModules() {
        try {
            return ((GetModulesHandler)Module1.Invoke.Invoke(14847)).Invoke(this);
        } catch {
            throw;
        }
    }

	public LicenseRecord GetLicense() {
        try {
            return ((GetLicenseHandler)Module1.Invoke.Invoke(14848)).Invoke(this);
        } catch {
            throw;
        }
    }

	/// <summary>
	/// Recomputed through its handler on each access. HasActiveLicense treats a null result as
	/// having no active license.
	/// </summary>
	public LicenseRecord ActiveLicense {
        get
        {
			try
			{
                return ((GetActiveLicenseHandler)Module1.Invoke.Invoke(14849)).Invoke(this);
            }
			catch
			{
                throw;
            }
        }
	}

	public string Owner
	{
		get
        {
			try
			{
                return ((GetOwnerHandler)Module1.Invoke.Invoke(14850)).Invoke(this);
            }
			catch
			{
                throw;
            }
        }
	}

	public LicenseRecord GetParentLicense() {
        try {
            return ((GetParentLicenseHandler)Module1.Invoke.Invoke(14851)).Invoke(this);
        } catch {
            throw;
        }
    }

	/// <summary>
	/// The result is a nullable DateTime, so null is a valid result and callers must handle a
	/// missing date.
	/// </summary>
	public DateTime? GetExpiryDate() {
        try {
            return ((GetExpiryHandler)Module1.Invoke.Invoke(14852)).Invoke(this);
        } catch {
            throw;
        }
    }

	public LicenseRecord GetDefaultLicense() {
        try {
            return ((GetDefaultLicenseHandler)Module1.Invoke.Invoke(14853)).Invoke(this);
        } catch {
            throw;
        }
    }

	/// <summary>
	/// Passes the record and the NullableIntBox unchanged to the handler, with this as the first
	/// argument; nothing is returned.
	/// </summary>
	public void AssignLicense(LicenseRecord aa, NullableIntBox ab) {
        try {
            ((AssignLicenseHandler)Module1.Invoke.Invoke(14854)).Invoke(this, aa, ab);
        } catch {
            throw;
        }
    }

	private bool HasModule(TrieNode aa) {
        try {
            return ((HasModuleHandler)Module1.Invoke.Invoke(14855)).Invoke(this, aa);
        } catch {
            throw;
        }
    }

	/// <summary>
	/// Static, so its delegate has no LicenseManager parameter and the handler sees only the
	/// string.
	/// </summary>
	internal static bool IsValidKey(string aa) {
        try {
            return ((IsValidKeyHandler)Module1.Invoke.Invoke(14856)).Invoke(aa);
        } catch {
            throw;
        }
    }

	/// <summary>
	/// This and the following internal static helpers use the same dispatch without an instance.
	/// Their delegate types, such as ConcatHandler, JoinThreeHandler and JoinFourHandler, fix how
	/// many strings each handler receives.
	/// </summary>
	internal static string ConcatStrings(string aa, string ab) {
        try
        {
            return ((ConcatHandler)Module1.Invoke.Invoke(14857)).Invoke(aa, ab);
        }
        catch
        {
            throw;
        }
	}

	internal static StringBuilder CreateBuilder(string aa) {
        try {
            return ((CreateBuilderHandler)Module1.Invoke.Invoke(14858)).Invoke(aa);
        } catch {
            throw;
        }
    }

	internal static StringBuilder AppendText(StringBuilder aa, string ab) {
        try {
            return ((AppendTextHandler)Module1.Invoke.Invoke(14859)).Invoke(aa, ab);
        } catch {
            throw;
        }
    }

	internal static string ToText(object aa) {
        try {
            return ((ToTextHandler)Module1.Invoke.Invoke(14860)).Invoke(aa);
        } catch {
            throw;
        }
    }

	internal static string JoinStrings(string[] aa) {
        try {
            return ((JoinHandler)Module1.Invoke.Invoke(14861)).Invoke(aa);
        } catch {
            throw;
        }
    }

	internal static string JoinThree(string aa, string ab, string ac) {
        try {
            return ((JoinThreeHandler)Module1.Invoke.Invoke(14862)).Invoke(aa, ab, ac);
        } catch {
            throw;
        }
    }

	internal static string JoinFour(string aa, string ab, string ac, string ad) {
        try {
            return ((JoinFourHandler)Module1.Invoke.Invoke(14863)).Invoke(aa, ab, ac, ad);
        } catch {
            throw;
        }
    }

	internal static string FormatArgs(string aa, string[] ab) {
        try {
            return ((FormatArgs2)Module1.Invoke.Invoke(14864)).Invoke(aa, ab);
        } catch {
            throw;
        }
    }

	internal static string FormatObject(string aa, object ab) {
		try
		{
            return ((FormatObjectArg)Module1.Invoke.Invoke(14865)).Invoke(aa, ab);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Returns the Exception instead of throwing it, so the caller decides whether and where to
	/// throw.
	/// </summary>
	internal static Exception CreateExceptionFor(string aa) {
        try {
            return ((CreateException)Module1.Invoke.Invoke(14866)).Invoke(aa);
        } catch {
            throw;
        }
    }

	internal static bool StringsEqual(string aa, string ab) {
        try {
            return ((StringsMatch)Module1.Invoke.Invoke(14867)).Invoke(aa, ab);
        } catch {
            throw;
        }
    }

    /// <summary>
    /// Holds one record in its public license field. The handlers behind MatchesEntry and
    /// MatchesLicense receive this filter as their first argument, so they can compare each item
    /// against that record. The field is null until assigned.
    /// </summary>
    [CompilerGenerated]
	private sealed class LicenseFilter
	{
		public LicenseRecord license;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LicenseFilter()
		{
		}

		internal bool MatchesEntry(LicenseContext2 aa) {
            try {
                return ((MatchesEntryHandler)Module1.Invoke.Invoke(14868)).Invoke(this, aa);
            } catch {
                throw;
            }
        }

		internal bool MatchesLicense(LicenseRecord aa) {
            try {
                return ((MatchesLicenseHandler)Module1.Invoke.Invoke(14869)).Invoke(this, aa);
            } catch {
                throw;
            }
        }

		/// <summary>
		/// Static, so unlike the two matchers above, its handler gets only the two strings and not
		/// the filter.
		/// </summary>
		internal static bool SameKey(string aa, string ab) {
            try {
                return ((SameKeyHandler)Module1.Invoke.Invoke(14870)).Invoke(aa, ab);
            } catch {
                throw;
            }
        }

        private delegate bool MatchesEntryHandler(LicenseManager.LicenseFilter p0, LicenseContext2 p1);
        private delegate bool MatchesLicenseHandler(LicenseManager.LicenseFilter p0, LicenseRecord p1);
        private delegate bool SameKeyHandler(string p0, string p1);
    }

	/// <summary>
	/// Groups per-record and per-node projections and predicates. The static Func fields start null
	/// and are not assigned within this class. Instance is a single shared object created when the
	/// class is initialized.
	/// </summary>
	[CompilerGenerated]
	[Serializable]
	private sealed class LicenseSelectors
	{
		public static Func<LicenseRecord, bool> IsCurrent;
		public static Func<LicenseRecord, DateTime?> GetExpiry;
		public static Func<LicenseRecord, IEnumerable<TrieNode>> GetModuleList;
		public static Func<TrieNode, string> ModuleName;
		public static Func<TrieNode, string> ModuleLabel;
		public static Func<LicenseRecord, DateTime?> GetRenewal;
		public static Func<TrieNode, string> ModuleTitle;
		public static Func<LicenseRecord, bool> IsExpired;
		public static Func<LicenseRecord, bool> IsRevoked;
		public static Func<LicenseRecord, IEnumerable<TrieNode>> GetFeatures;
		public static Func<TrieNode, bool> IsEnabled;
		public static Func<LicenseRecord, bool> IsTrial;
		public static Func<TrieNode, char> ModuleCode;
		public static Func<LicenseRecord, bool> IsOffline;
		public static Func<LicenseRecord, bool> IsOnline;
		public static Func<LicenseRecord, bool> IsLocked;
		public static Func<LicenseRecord, bool> IsHidden;
		public static Func<LicenseRecord, DateTime?> GetStart;
		public static Func<LicenseRecord, bool> IsFree;
		public static Func<LicenseRecord, DateTime?> GetEnd;
		/// <summary>
		/// Readonly, so the shared selector object is never replaced after class initialization.
		/// </summary>
		public static readonly LicenseManager.LicenseSelectors Instance = new LicenseManager.LicenseSelectors();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LicenseSelectors()
		{
		}

		internal bool MatchActive(LicenseRecord aa) {
            try {
                return ((MatchActiveHandler)Module1.Invoke.Invoke(14871)).Invoke(this, aa);
            } catch {
                throw;
            }
        }

		/// <summary>
		/// SelectExpiry, SelectRenewal and SelectLicenseExpiry all return ExpiresOn, so they give
		/// equal results for the same record. Each throws NullReferenceException if passed a null
		/// record.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal DateTime? SelectExpiry(LicenseRecord aa)
		{
			return aa.ExpiresOn;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal IEnumerable<TrieNode> SelectModules(LicenseRecord aa)
		{
			return aa.Features;
		}

		/// <summary>
		/// SelectModuleName, SelectModuleTitle and SelectModuleLabel all return the node's Name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string SelectModuleName(TrieNode aa)
		{
			return aa.Name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string SelectModuleTitle(TrieNode aa)
		{
			return aa.Name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal DateTime? SelectRenewal(LicenseRecord aa)
		{
			return aa.ExpiresOn;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string SelectModuleLabel(TrieNode aa)
		{
			return aa.Name;
		}

		/// <summary>
		/// Applies the same test as IsEvaluationProduct: true only for
		/// LicenseType.EvaluationProduct. A Product record gives false here and true from
		/// IsProduct.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool IsEvaluation(LicenseRecord aa)
		{
			return aa.Type == LicenseType.EvaluationProduct;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool IsProduct(LicenseRecord aa)
		{
			return aa.Type == LicenseType.Product;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal IEnumerable<TrieNode> SelectFeatures(LicenseRecord aa)
		{
			return aa.Features;
		}

		internal bool MatchEnabled(LicenseRecord aa) {
            try {
                return ((MatchEnabledHandler)Module1.Invoke.Invoke(14872)).Invoke(this, aa);
            } catch {
                throw;
            }
        }

		internal bool MatchModule(TrieNode aa) {
			try {
                return ((MatchModuleHandler)Module1.Invoke.Invoke(14873)).Invoke(this, aa);
            } catch {
                throw;
            }
		}

		/// <summary>
		/// Returns the node's char Key, unlike the three Name selectors above.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal char SelectModuleCode(TrieNode aa)
		{
			return aa.Key;
		}

		internal bool MatchOffline(LicenseRecord aa) {
            try {
                return ((MatchOfflineHandler)Module1.Invoke.Invoke(14874)).Invoke(this, aa);
            } catch {
                throw;
            }
        }

		internal bool MatchOnline(LicenseRecord aa) {
            try {
                return ((MatchOnlineHandler)Module1.Invoke.Invoke(14875)).Invoke(this, aa);
            } catch {
                throw;
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool IsEvaluationProduct(LicenseRecord aa)
		{
			return aa.Type == LicenseType.EvaluationProduct;
		}

		internal bool MatchLocked(LicenseRecord aa) {
			try {
                return ((MatchLockedHandler)Module1.Invoke.Invoke(14876)).Invoke(this, aa);
            } catch {
                throw;
            }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal DateTime? SelectLicenseExpiry(LicenseRecord aa)
		{
			return aa.ExpiresOn;
		}

		internal bool MatchFree(LicenseRecord aa) {
			try {
                return ((MatchFreeHandler)Module1.Invoke.Invoke(14877)).Invoke(this, aa);
            } catch {
                throw;
            }
		}

		/// <summary>
		/// Reads through State, so a record whose State is null throws NullReferenceException. A
		/// non-null State with no trial end yields null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal DateTime? SelectTrialEnd(LicenseRecord aa)
		{
			return aa.State.TrialEnd;
		}

		/// <summary>
		/// Static, so its handler receives only the string and no selector instance.
		/// </summary>
		internal static bool IsKnownKey(string aa) {
            try
            {
                return ((IsKnownKeyHandler)Module1.Invoke.Invoke(14878)).Invoke(aa);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Each matcher delegate takes the LicenseSelectors instance first, matching the this
        /// argument its wrapper passes.
        /// </summary>
        private delegate bool MatchActiveHandler(LicenseManager.LicenseSelectors p0, LicenseRecord p1);
        private delegate bool MatchEnabledHandler(LicenseManager.LicenseSelectors p0, LicenseRecord p1);
        private delegate bool MatchModuleHandler(LicenseManager.LicenseSelectors p0, TrieNode p1);
        private delegate bool MatchOfflineHandler(LicenseManager.LicenseSelectors p0, LicenseRecord p1);
        private delegate bool MatchOnlineHandler(LicenseManager.LicenseSelectors p0, LicenseRecord p1);
        private delegate bool MatchLockedHandler(LicenseManager.LicenseSelectors p0, LicenseRecord p1);
        private delegate bool MatchFreeHandler(LicenseManager.LicenseSelectors p0, LicenseRecord p1);
        private delegate bool IsKnownKeyHandler(string p0);
    }

	/// <summary>
	/// Captures one LicenseType in licenseType, which holds the enum's zero value until set.
	/// MatchType's handler receives this filter together with each record.
	/// </summary>
	[CompilerGenerated]
	private sealed class LicenseTypeFilter
	{
		public LicenseType licenseType;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LicenseTypeFilter()
		{
		}

		internal bool MatchType(LicenseRecord aa) {
            try {
                return ((MatchTypeHandler)Module1.Invoke.Invoke(14879)).Invoke(this, aa);
            } catch {
                throw;
            }
        }

        private delegate bool MatchTypeHandler(LicenseManager.LicenseTypeFilter p0, LicenseRecord p1);
	}

    /// <summary>
    /// Each delegate gives the exact signature its wrapper casts to. For instance members, the
    /// first parameter is the object the wrapper passes as this. Changing a wrapper's parameters
    /// needs a matching delegate change, and the object returned for that integer must be of that
    /// delegate type, or the cast throws InvalidCastException.
    /// </summary>
    private delegate string FormatArgs2(string p0, string[] p1);
    private delegate string FormatObjectArg(string p0, object p1);
    private delegate Exception CreateException(string p0);
    private delegate bool StringsMatch(string p0, string p1);
    private delegate void AddLicenseHandler(LicenseManager p0, LicenseRecord p1);
    private delegate void SetFlagHandler(LicenseManager p0, bool p1);
    private delegate string GetTitleHandler(LicenseManager p0);
    private delegate LicensingInfo GetInfoHandler(LicenseManager p0);
    private delegate string ComputeTextHandler(LicenseManager p0, LicenseRecord p1);
    private delegate string GetDescriptionHandler(LicenseManager p0);
    private delegate string GetIdHandler(LicenseManager p0);
    private delegate string BuildKeyHandler(LicenseManager p0, string p1, string p2);
    private delegate void AppendLicenseTypeHandler(LicenseManager p0, StringBuilder p1, string p2, LicenseType p3);
    private delegate IEnumerable<TrieNode> GetModulesHandler(LicenseManager p0);
    private delegate LicenseRecord GetLicenseHandler(LicenseManager p0);
    private delegate LicenseRecord GetActiveLicenseHandler(LicenseManager p0);
    private delegate string GetOwnerHandler(LicenseManager p0);
    private delegate LicenseRecord GetParentLicenseHandler(LicenseManager p0);
    private delegate DateTime? GetExpiryHandler(LicenseManager p0);
    private delegate LicenseRecord GetDefaultLicenseHandler(LicenseManager p0);
    private delegate void AssignLicenseHandler(LicenseManager p0, LicenseRecord p1, NullableIntBox p2);
    private delegate bool HasModuleHandler(LicenseManager p0, TrieNode p1);
    private delegate bool IsValidKeyHandler(string p0);
    private delegate string ConcatHandler(string p0, string p1);
    private delegate StringBuilder CreateBuilderHandler(string p0);
    private delegate StringBuilder AppendTextHandler(StringBuilder p0, string p1);
    private delegate string ToTextHandler(object p0);
    private delegate string JoinHandler(string[] p0);
    private delegate string JoinThreeHandler(string p0, string p1, string p2);
    private delegate string JoinFourHandler(string p0, string p1, string p2, string p3);
}
