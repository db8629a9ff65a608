/// <summary>
/// Holds three text strings: a label, a caption and a tooltip.
/// </summary>
internal struct TextRecord
{
	public string Label;
	public string Caption;
	public string Tooltip;
}
