/*
 * Sets a transparent background and builds the tint brush once, at construction.
 */
using System.Drawing;

abstract partial class TransparentPanelBase : BaseWidget
{
	/// <summary>
	/// Because this field is readonly, later TintColor changes leave this brush unchanged.
	/// </summary>
	private readonly ColorBrush _tintBrush;

	public ColorBrush TintBrush
	{
		get { return _tintBrush; }
	}

	public TransparentPanelBase()
	{
		this.BackColor = Color.Transparent;
		_tintBrush = new ColorBrush(TintColor);
	}

}
