using CyvoTor;

namespace ZenreVio
{
	/// <summary>
	/// Here DisableDisk is a method, unlike the property of the same name in ToolbarCollection.
	/// </summary>
	internal interface ToolboxTable
	{
		string DisableDisk();

		void AttachTemplate();

		/// <summary>
		/// The third argument is optional and defaults to false when callers omit it.
		/// </summary>
		void FormatContext(StatusBarStatus parentVersion, string propStoreLength, bool keywordsMap = false);

		void DetachPciture();

		bool CloseDisk
		{
			get;
		}

		/// <summary>
		/// A read-only int; implementers define its unit and range.
		/// </summary>
		int TheUpdateSchedule
		{
			get;
		}
	}
}
