namespace ZenreVio
{
	/// <summary>
	/// One numbered entry of a HistoryItem: its value, and whether HistoryItem.Undo found the value out
	/// of its range. HistoryItem.ToXml writes these properties, by their names.
	/// </summary>
	public interface IStateSerializer
	{
		bool IsFaulted { get; set; }

		double RawValue { get; }
	}
}
