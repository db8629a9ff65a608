/*
 * Builds a cached page from its title, name, label, command and hint, then wires its enter, exit
 * and key text providers to its own methods.
 */
namespace Dispatch
{
	internal partial class CduPage
	{
		public partial class CachedPage
		{
			public delegate void CacheChangedHandler();

			public event CacheChangedHandler Changed;

			public CduScreen.PageTextProvider KeyResolver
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

			public CachedPage(CduPage owner, string name, string label, CduPage.ItemKind command, string title, string hint)
			{
				this.Title = title;
				this.Name = name;
				this.Label = label;
				this.Command = command;
				this.Hint = hint;
				this.Owner = owner;
				this.EnterTransition = new CduScreen.PageTextProvider(this.ResolveTo);
				// The key text defaults to the page's Label until another provider is assigned
				// through KeyResolver.
				this.KeyResolver = new CduScreen.PageTextProvider(this.GetKey);
				this.ExitTransition = new CduScreen.PageTextProvider(this.ResolveFrom);
			}

			/// <summary>
			/// Ignores its argument and returns this page's own Label.
			/// </summary>
			public string GetKey(CduPage.CachedPage page)
			{
				return this.Label;
			}
		}
	}
}
