/*
 * Abstract base for CDU pages. The static constructor creates the registry of providers keyed by
 * id and the active page list, then calls InitializePages. This means both collections exist
 * before any page registers. Each instance stores its id and registers itself in its constructor,
 * and OnActivated records when the page became active.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace AlteLin
{
	internal abstract partial class PageBase : ICduPageProvider
	{
		internal static Dictionary<string, ICduPageProvider> PageRegistry;

		private static List<PageBase> activePages;

		private DateTime activatedAt;

		private string title;

		private int pageIndex;

		public abstract MenuPage[] getCDUPage();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void OnActivated()
		{
			// Records local time, not UTC.
			activatedAt = DateTime.Now;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void OnDeactivated()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public string GetTitle()
		{
			return title;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		private void SetTitle(string value)
		{
			title = value;
		}

		public int PageIndex
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return pageIndex;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				pageIndex = value;
			}
		}

		static PageBase()
		{
			PageRegistry = new Dictionary<string, ICduPageProvider>();
			activePages = new List<PageBase>();
			// InitializePages runs after both collections are assigned, so pages it creates can
			// register.
			InitializePages();
		}

		internal PageBase(string pageId)
		{
			PageId = pageId;
			RegisterPage(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ICduPageProvider GetIndexPage()
		{
			// The Dictionary indexer throws KeyNotFoundException if nothing was registered under
			// "index".
			return PageRegistry["index"];
		}
	}
}
