/*
 * Builds a two-page FQIS BITE test menu in the constructor, and getCDUPage returns both pages in
 * order. Both pages share one heading, BiteTestTitle, and one footer array. Page 1 links ground
 * test, ident/config, input monitoring and index. Page 2 offers erase fault history and index.
 */
using System;
using System.Runtime.CompilerServices;

internal partial class FqisMenuPage : PageBase
{
	private FqisMenuPage() : base("FQIS")
	{
		MenuPage firstMenu = new MenuPage("FQIS menu 1");
		MenuPage secondMenu = new MenuPage("FQIS menu 2");
		firstMenu.Heading = (secondMenu.Heading = BiteTestTitle);
		string[] footer = new string[]
		{
			_S0wRXEeyyxNXOb1etawb2O5gmvC
		};
		// Both footers point to the same array instance, so changing one of its elements shows on
		// both pages.
		secondMenu.Footer = footer;
		firstMenu.Footer = footer;
		firstMenu.Lines = new string[]
		{
			Localize("MAIN MENU") + "    1/2",
			null,
			null,
			null,
			"    FAULT HISTORY"
		};
		secondMenu.Lines = new string[]
		{
			Localize("MAIN MENU") + "    2/2"
		};
		firstMenu.Items = new MenuPage.MenuItem[]
		{
			new MenuPage.MenuItem(" CURRENT STATUS"),
			new MenuPage.MenuItem(" INFLIGHT FAULTS/"),
			new MenuPage.MenuItem(" GROUND TEST", (ICduPageProvider)GetGroundTestPage()),
			new MenuPage.MenuItem(" IDENT/CONFIG", (ICduPageProvider)GetIdentConfigPage()),
			new MenuPage.MenuItem(" INPUT MONITORING", (ICduPageProvider)GetInputMonitorPage()),
			new MenuPage.MenuItem(" INDEX",
			GetIndexPage())
		};
		// The four nulls keep INDEX in the sixth slot, the same slot it has on page 1.
		secondMenu.Items = new MenuPage.MenuItem[]
		{
			new MenuPage.MenuItem(" ERASE FAULT HISTORY"),
			null,
			null,
			null,
			null,
			new MenuPage.MenuItem(" INDEX",
			GetIndexPage())
		};
		this._menus = new MenuPage[]
		{
			firstMenu,
			secondMenu
		};
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override MenuPage[] getCDUPage()
	{
		return this._menus;
	}

	/// <summary>
	/// FqisGroundPage also reads this value for its heading.
	/// </summary>
	internal static string BiteTestTitle = "FQIS BITE TEST";

	private MenuPage[] _menus;

	private DateTime _lastUpdate;

	private static FqisMenuPage _instance;
}
