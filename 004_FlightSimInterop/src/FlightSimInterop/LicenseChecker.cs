/*
 * Lazily builds license entries: copies of stored entries that pass a filter, then, for each
 * distinct key related to them, entries from provider license info, falling back to the caller's
 * records through GetRecordEntries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyvoTor.Lic.Core;

namespace FlightSimInterop
{
	internal partial class LicenseChecker
	{
		private readonly IList<LicenseEntry> _entries;

		public LicenseChecker(IList<LicenseEntry> entries)
		{
			_entries = entries;
		}

		private IEnumerable<LicenseEntry> GetLicenseEntries(IList<LicenseRecord> records)
		{
			var filtered = _entries.Where((e) => IsEntryFiltered(e)).ToList();
			foreach (var entry in filtered)
			{
				yield return new LicenseEntry(entry.Key, entry.Code, entry.Option);
			}
			var keys = _entries.Where((e) => IsMatchingEntry(filtered, e)).Select((e) => e.Key).Distinct().ToList();
			// The provider stays open across yields and is disposed only when enumeration ends or
			// the enumerator is disposed.
			using (var provider = new LicenseProvider())
			{
				foreach (var key in keys)
				{
					LicenseInfo info = null;
					try
					{
						info = provider.GetLicenseInfo(key);
					}
					catch (LicenseException ex)
					{
						// Code -1 or a known code falls through with info null, so the record
						// fallback runs; other codes are handled and the key skipped.
						if (ex.ErrorCode != -1 && !new OptionalInt(ex.ErrorCode).IsKnown)
						{
							HandleException(ex);
							continue;
						}
					}
					catch (Exception ex)
					{
						// Other exceptions don't skip the key; info stays null and records are
						// used.
						HandleException(ex);
					}
					if (info == null || !info.Tokens.Any())
					{
						foreach (var entry in GetRecordEntries(records, key, default(LicenseType)))
						{
							yield return entry;
						}
					}
					if (info != null)
					{
						foreach (var entry in info.Entries)
						{
							yield return new LicenseEntry { Key = key, Code = entry.Code };
						}
						var validTokens = info.Tokens.Where((t) => t.IsValid()).ToList();
						// Matching records are added with option 0 only when valid tokens exist
						// but none has a valid code.
						if (validTokens.Any() && !validTokens.Any((t) => IsValidCode(t.Code)))
						{
							var codes = validTokens.Select((t) => t.Code).ToList();
							foreach (var record in records)
							{
								if (record.Matches(key) && !codes.Contains(record.Code))
								{
									yield return new LicenseEntry(key, record.Code, new OptionalInt(0));
								}
							}
						}
						foreach (var token in info.Tokens.Where((t) => !t.IsValid()))
						{
							yield return new LicenseEntry { Key = key, Code = token.Code };
						}
					}
				}
			}
		}

		private IEnumerable<LicenseEntry> GetRecordEntries(IList<LicenseRecord> records, LicenseKey key, LicenseType licenseType)
		{
			foreach (var record in records)
			{
				if (record.Matches(key))
				{
					yield return new LicenseEntry(key, record.Code, null);
				}
			}
		}
	}
}
