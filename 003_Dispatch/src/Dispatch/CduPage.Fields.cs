using System;

namespace Dispatch
{
	// The fields behind CduPage's properties and the members of its nested types that the other
	// halves call.
	internal partial class CduPage
	{
		private string title;
		private int pageNumber;
		private CachedPage[] cells;
		private int columnCount;
		private bool isLandscape;
		private bool showHeader;
		private bool showFooter;
		private int? selectedRow;
		private ExtraData source;
		private string[] headers;
		private string footerText;
		private string[] footers;
		private MenuPanel options;

		public partial class PathNode
		{
			/// <summary>Number of characters of layout text this node covers.</summary>
			public int Length => EndOffset - StartOffset;

			/// <summary>
			/// Finds the next "[name]" tag: returns the name and puts the tag's position in index,
			/// or returns null when the text holds no more tags.
			/// </summary>
			private static string ReadSegment(string text, out int index)
			{
				index = text.IndexOf('[');
				int end = index < 0 ? -1 : text.IndexOf(']', index);
				if (end < 0)
				{
					return null;
				}
				return text.Substring(index + 1, end - index - 1);
			}
		}

		public partial class CachedPage
		{
			private CduScreen.PageTextProvider keyResolver;

			public string Name { get; private set; }

			public string ResolveTo(CachedPage page)
			{
				return Title;
			}

			public string ResolveFrom(CachedPage page)
			{
				return Hint;
			}
		}
	}
}
