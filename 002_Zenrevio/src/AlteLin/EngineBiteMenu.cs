/*
 * Builds one engine's BITE test page whose main menu is a MenuPage registered under the page name
 * plus "menu". The menu lists six items. Five lead to sub-pages returned by builder methods, and
 * the last goes to the shared EngineElectronicControl source.
 */
using System;
namespace AlteLin
{
	internal partial class EngineBiteMenu : PageBase
	{
		private enum MenuState
		{
			None,
			Init,
			Sorting,
			Ready
		}

		private int engineNumber;

		private MenuState state;

		private MenuPage mainMenu;

		private string pageName;

		private DateTime lastPoll;

		private const double StepDelaySeconds = 0.5;

		private DateTime stateChangedAt;

		internal EngineBiteMenu(int number, string name)
			: base(name)
		{
			engineNumber = number;
			pageName = name;
			mainMenu = new MenuPage(name + "menu");
			// The footer shows this page's own id, which the base constructor assigned before this
			// body runs.
			mainMenu.Footer = new string[1] { PageId };
			mainMenu.Heading = "ENGINE " + number + " BITE TEST";
			mainMenu.Lines = new string[1] { "       MAIN MENU    1/1" };
			// The builder methods are called here, so their pages are created inside this
			// constructor.
			mainMenu.Items = new MenuPage.MenuItem[6]
			{
				new MenuPage.MenuItem("RECENT FAULTS", BuildRecentFaultsPage()),
				new MenuPage.MenuItem("FAULT HISTORY", BuildFaultHistoryPage()),
				new MenuPage.MenuItem("IDENT/CONFIG", BuildIdentConfigPage()),
				new MenuPage.MenuItem("GROUND TESTS", BuildGroundTestsPage()),
				new MenuPage.MenuItem("INPUT MONITORING", BuildInputMonitoringPage()),
				new MenuPage.MenuItem("INDEX", EngineElectronicControl.SharedSource)
			};
		}
	}
}
