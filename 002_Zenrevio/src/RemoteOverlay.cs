/*
 * A widget holding a WidgetHost that starts behind other controls and hidden; SelectedIndex is
 * read-only from outside and starts at -1.
 */
using System.Runtime.CompilerServices;

internal class RemoteOverlay : BaseWidget
{
	private int selectedIndex = -1;

	private WidgetHost host;

	public int SelectedIndex
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return selectedIndex;
		}
	}

	public RemoteOverlay(WidgetHost host)
	{
		this.host = host;
		SendToBack();
		Hide();
	}
}
