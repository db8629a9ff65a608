/*
 * Holds a page's title and text, set at construction, plus an assignable navigation state and two
 * display flags.
 */
namespace CduClient
{
	internal class CduPage
	{
		public string Title;

		public string Text;

		public NavigationBridge.NavigationState Line;

		public bool IsActive;

		public bool IsHighlighted;

		public CduPage(string title, string text)
		{
			Title = title;
			Text = text;
		}
	}
}
