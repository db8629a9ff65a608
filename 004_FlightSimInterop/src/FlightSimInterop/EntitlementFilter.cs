/*
 * Builds a lazy sequence of EntitlementEntry values by combining the stored entry list with
 * records looked up per key through an EntitlementResolver, and falls back to the raw entries when
 * a key has no usable record. HandleMessage, Validate, ReportError and the nested predicates each
 * call a delegate returned by Module1.Invoke.Invoke for a fixed number. Because GetEntitlements is
 * an iterator, no lookup or handler call happens until a caller enumerates it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FlightSimInterop
{
	internal class EntitlementFilter
	{
		private readonly IList<EntitlementEntry> entries;

		public EntitlementFilter(IList<EntitlementEntry> j)
		{
			this.entries = j;
		}

		public static void HandleMessage(string message)
		{
			((MessageHandler)(object)Module1.Invoke.Invoke(8524))(message);
		}

		public void Validate()
		{
			((FilterHandler)(object)Module1.Invoke.Invoke(8525))(this);
		}

		private IEnumerable<EntitlementEntry> GetEntitlements(IList<RawEntry> rawEntries)
		{
			ListFilterContext context = new ListFilterContext();
			context.MatchingEntries = this.entries.Where(FilterCache.Instance.ShouldInclude).ToList();
			foreach (EntitlementEntry entry in context.MatchingEntries)
			{
				// A copy of each matching entry is yielded before any key is resolved.
				yield return new EntitlementEntry(entry._a7lsSNoJP7c4XPXymFMvHjkbJ3H, entry._NoTy7djTuPhdKN5pzC3dmhWjxPh, entry._9C2LlslE7rUhP6GYtjtQoHAWpZG);
			}
			// Distinct makes the resolver get one call per key, even when several entries share
			// that key.
			List<LicenseKey> keys = this.entries.Where(context.IsMatching).Select(entry => entry._a7lsSNoJP7c4XPXymFMvHjkbJ3H).Distinct().ToList();
			// Inside an iterator, the resolver is disposed when enumeration ends or the enumerator
			// is disposed early.
			using (EntitlementResolver resolver = new EntitlementResolver())
			{
				foreach (LicenseKey key in keys)
				{
					LicenseRecord record = null;
					try
					{
						record = resolver._1YxJ1k37mM1nu08a65TYCz7y3rh(key);
					}
					catch (ErrorCodeException ex)
					{
						// An error code other than -1 whose wrapper check is false is reported,
						// and the key is skipped. Any other code leaves record null, so the key
						// falls through to the raw-entry path below.
						if (ex._UACtFAflTD9dGXZDIaRb1e6rl5M != -1 && !new NullableIntWrapper(new int?(ex._UACtFAflTD9dGXZDIaRb1e6rl5M))._ta2y8yUsPkH2wnkeEERbEfIp60)
						{
							EntitlementFilter.ReportError(ex);
							continue;
						}
					}
					catch (Exception ex)
					{
						// Other exceptions are reported but do not skip the key: record stays null
						// and the raw-entry path is used.
						EntitlementFilter.ReportError(ex);
					}
					// A null record or an empty _m3bJH1jLcmd0Axni0ROcdXf0k6h list means the raw
					// entries for this key are yielded with a null wrapper.
					if (record == null || !record._m3bJH1jLcmd0Axni0ROcdXf0k6h.Any())
					{
						foreach (EntitlementEntry entry in this.GetEntitlementsForKey(rawEntries, key, default(CyvoTor.Lic.Core.LicenseType)))
						{
							yield return entry;
						}
						continue;
					}
					foreach (EntitlementEntry assigned in record._UAsHwl5Po45LU2G2flaZrcddqtg)
					{
						yield return new EntitlementEntry
						{
							_a7lsSNoJP7c4XPXymFMvHjkbJ3H = key,
							_NoTy7djTuPhdKN5pzC3dmhWjxPh = assigned._NoTy7djTuPhdKN5pzC3dmhWjxPh
						};
					}
					List<LicenseItem> activeItems = record._m3bJH1jLcmd0Axni0ROcdXf0k6h.Where(item => item._HJGH2gSILJfTx3jPpcOvdHD5bOD()).ToList();
					// This runs only when at least one item passes _HJGH2gSILJfTx3jPpcOvdHD5bOD
					// and no such item has a name that IsRecognizedName accepts.
					if (activeItems.Any() && !activeItems.Any(item => FilterCache.IsRecognizedName(item._NoTy7djTuPhdKN5pzC3dmhWjxPh)))
					{
						List<string> activeNames = activeItems.Select(item => item._NoTy7djTuPhdKN5pzC3dmhWjxPh).ToList();
						foreach (RawEntry rawEntry in rawEntries)
						{
							if (rawEntry._7AI8l94kbM0UiLgG6nHt6gFkP8g(key) && !activeNames.Contains(rawEntry._NoTy7djTuPhdKN5pzC3dmhWjxPh))
							{
								// Raw entries for the key that are not already named by an active
								// item are yielded with a wrapper holding 0.
								yield return new EntitlementEntry(key, rawEntry._NoTy7djTuPhdKN5pzC3dmhWjxPh, new NullableIntWrapper(new int?(0)));
							}
						}
					}
					// Items that fail _HJGH2gSILJfTx3jPpcOvdHD5bOD are yielded with only the key
					// and the name set.
					foreach (LicenseItem item in record._m3bJH1jLcmd0Axni0ROcdXf0k6h.Where(item => !item._HJGH2gSILJfTx3jPpcOvdHD5bOD()))
					{
						yield return new EntitlementEntry
						{
							_a7lsSNoJP7c4XPXymFMvHjkbJ3H = key,
							_NoTy7djTuPhdKN5pzC3dmhWjxPh = item._NoTy7djTuPhdKN5pzC3dmhWjxPh
						};
					}
				}
			}
		}

		private static void ReportError(Exception j)
		{
			((ErrorHandler)(object)Module1.Invoke.Invoke(8527))(j);
		}

		/// <summary>
		/// Yields one entry for each raw entry that accepts the key, with a null wrapper. The
		/// licenseType argument is not read.
		/// </summary>
		private IEnumerable<EntitlementEntry> GetEntitlementsForKey(IList<RawEntry> rawEntries, LicenseKey key, CyvoTor.Lic.Core.LicenseType licenseType)
		{
			foreach (RawEntry rawEntry in rawEntries)
			{
				if (rawEntry._7AI8l94kbM0UiLgG6nHt6gFkP8g(key))
				{
					yield return new EntitlementEntry(key, rawEntry._NoTy7djTuPhdKN5pzC3dmhWjxPh, (NullableIntWrapper)null);
				}
			}
		}

		private sealed class ListFilterContext
		{
			public List<EntitlementEntry> MatchingEntries;

			internal bool IsMatching(EntitlementEntry j)
			{
				return ((ListEntryPredicate)(object)Module1.Invoke.Invoke(8536))(this, j);
			}

			private delegate bool ListEntryPredicate(ListFilterContext context, EntitlementEntry entry);
		}

		[Serializable]
		private sealed class FilterCache
		{
			public static readonly FilterCache Instance = new FilterCache();

			internal bool ShouldInclude(EntitlementEntry j)
			{
				return ((CacheEntryPredicate)(object)Module1.Invoke.Invoke(8537))(this, j);
			}

			internal static bool IsRecognizedName(string j)
			{
				return ((StringPredicate)(object)Module1.Invoke.Invoke(8538))(j);
			}

			private delegate bool CacheEntryPredicate(FilterCache cache, EntitlementEntry entry);

			private delegate bool StringPredicate(string name);
		}

		private delegate void MessageHandler(string message);

		private delegate void FilterHandler(EntitlementFilter filter);

		private delegate void ErrorHandler(Exception exception);
	}
}
