using BeldaLor;

/// <summary>
/// One radio of the aircraft, known by its id: the global Aircraft keeps one per radio (RadioInfos), and
/// the radio's receivers (SwitchableComponent) take it as their parent.
/// </summary>
internal class ParentSystem
{
	/// <summary>The radio's id; a receiver numbers itself from it.</summary>
	internal RadioIDEnum Key { get; }

	protected ParentSystem(RadioIDEnum key)
	{
		Key = key;
	}
}
