/*
 * Keeps a reference to the caller's list of license entries, not a copy.
 */
using System.Collections.Generic;

namespace AircraftSystems
{
	internal class LicenseValidator
	{
		private readonly IList<LicenseEntry> _entries;

		public LicenseValidator(IList<LicenseEntry> entries)
		{
			_entries = entries;
		}
	}
}
