namespace Dispatch
{
	internal partial class PageController
	{
		public partial class CachedPage
		{
			public delegate void CacheChangedHandler();

			/// <summary>
			/// Null until a handler subscribes.
			/// </summary>
			public event CacheChangedHandler Changed;

			public PageController.PageKeyFunc KeyResolver
			{
				get
				{
					return this.keyResolver;
				}
				set
				{
					this.keyResolver = value;
				}
			}

			public CachedPage(PageController owner, string name, string label, PageController.ItemKind command, string title, string hint)
			{
				this.Title = title;
				this.Name = name;
				this.Label = label;
				this.Command = command;
				this.Hint = hint;
				this.Owner = owner;
				// Enter and exit transitions start bound to this page's ResolveTo and ResolveFrom.
				this.EnterTransition = new PageController.PageKeyFunc(this.ResolveTo);
				// Default key resolver returns Label and ignores the page argument; replace
				// KeyResolver to derive the key another way.
				this.KeyResolver = new PageController.PageKeyFunc(this.GetKey);
				this.ExitTransition = new PageController.PageKeyFunc(this.ResolveFrom);
			}

			public string GetKey(PageController.CachedPage page)
			{
				return this.Label;
			}
		}
	}
}
