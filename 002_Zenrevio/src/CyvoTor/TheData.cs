/*
 * Records when a check last succeeded and for which product key; a caller's differing key counts
 * as never checked.
 */
using System;
using System.Xml.Serialization;

namespace CyvoTor
{
	[Serializable]
	internal class TheData
	{
		private readonly DateTime date;

		private readonly string key;

		public DateTime Date => date;

		public string Key => key;

		public TheData(DateTime date, string key)
		{
			this.date = date;
			this.key = key;
		}

		private bool StoredDateIsForProductKey(string productKey)
		{
			// Ordinal, case-sensitive comparison; a null Key throws instead of returning false.
			return Key.Equals(productKey);
		}

		public bool ShouldRevalidate(string productKey)
		{
			if (!StoredDateIsForProductKey(productKey))
			{
				return true;
			}
			// Counts whole days only: 29 days 23 hours gives 29, so revalidation waits for the
			// thirtieth full day.
			return (DateTime.Now - Date).Days >= 30;
		}

		public string DaysSinceLastSuccessfulCheck(string productKey)
		{
			if (StoredDateIsForProductKey(productKey))
			{
				return (DateTime.Now - Date).Days.ToString();
			}
			return "unknown";
		}
	}
}
