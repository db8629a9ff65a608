/*
 * A host with a dirty flag that is initialized, saved and completed.
 */
namespace Interop
{
	internal interface IUpdateHost
	{
		bool IsDirty { get; }

		void Initialize();

		/// <summary>
		/// Optional parameter defaults are compiled into each call site.
		/// </summary>
		void Save(CautionLevel broadcast, string flightPlanName, bool separateTask = false);

		void Complete(bool lastStep = false);
	}
}
