using CyvoTor;
using GalveVio;

namespace ZenreVio
{
	/// <summary>
	/// Implementers must supply all five members; two parameters reuse the name parentVersion.
	/// </summary>
	internal interface OutlineEventArgs
	{
		void BatchBuildMethod();

		void SortDeployment(DatabaseContext parentVersion);

		string InsertNode
		{
			get;
		}

		void GenerateStream();

		/// <summary>
		/// Returns a bool; which outcome true signals is left to implementers.
		/// </summary>
		bool ToggleProject(ReleasesData parentVersion, string propStoreLength);
	}
}
