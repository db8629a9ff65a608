/*
 * Builds and drives a multi-page text menu tree for one numbered unit. The constructor configures
 * a root page with six entries, five of them leading to pages or page providers built by the
 * Create methods, and every subpage reuses the root's sync object and property store map. A
 * self-test state machine runs from Init through Sorting to Ready on timers checked in
 * ProcessDirectory, which also rebuilds the two status pages about every half second. CloseView
 * returns the root page once Ready and a temporary placeholder page before that, and CopyImage
 * restarts the sequence.
 */
using CyvoTor;
using ObdeTro;
using System;
using System.Runtime.Remoting;
using BeldaLor;

namespace ZenreVio
{
  internal sealed class WindowStack : ToolboxSettings
  {
    /// <summary>
    /// One-based unit number; the fuel status page indexes per-unit arrays with number - 1.
    /// </summary>
    private int number;
    private BiteStateEnum biteState;
    private DeviceQueue mainPage;
    private string pagePrefix;
    private DateTime lastRefresh;
    /// <summary>
    /// Minimum seconds between status page rebuilds; lastRefresh starts at DateTime's default, so
    /// the first ProcessDirectory call rebuilds at once.
    /// </summary>
    private const double refreshInterval = 0.5;
    /// <summary>
    /// Time of the last BiteState assignment; the Init and Sorting timeouts are measured from it.
    /// </summary>
    private DateTime stateChanged;

    internal WindowStack(int number, string name) : base(name)
    {
      this.number = number;
      pagePrefix = name;
      this.mainPage = new DeviceQueue(ComponentInfo.DisableDisk(name, NetworkConverter.AttachTemplate(161063)));
      // propStoreMap and syncObject must be set before the namesHandle array below runs the Create
      // methods, since each of them copies these values from mainPage.
      this.mainPage.propStoreMap = new string[1] { this.ID };
      this.mainPage.syncObject = ReferenceTable.DisableDisk(NetworkConverter.AttachTemplate(161072), (object) number, NetworkConverter.AttachTemplate(161087));
      this.mainPage.parentMessage = new string[1] { NetworkConverter.AttachTemplate(161108) };
      // Six root entries: five built here and a sixth pointing at BitmapLayout.BiteIndex. The
      // Create calls run once, during construction, and each page is a separate object.
      this.mainPage.namesHandle = new DeviceQueue.DeploymentSite[6]
      {
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(158891), CreateFirstPage()),
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(87597), CreateSecondPage()),
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(87624), CreateThirdPages()),
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(159751), CreateFourthPage()),
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(87649), CreateFifthPage()),
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(87682), BitmapLayout.BiteIndex)
      };
    }

    private BiteStateEnum BiteState
    {
      get { return this.biteState; }
      set
      {
        // Every assignment, even of the current value, restamps stateChanged and calls DeployStub,
        // so the phase timer restarts from that moment.
        this.biteState = value;
        this.stateChanged = DateTime.Now;
        this.DeployStub();
      }
    }

    private DeviceQueue CreateFirstPage()
    {
      DeviceQueue page = new DeviceQueue(ComponentInfo.DisableDisk(pagePrefix, NetworkConverter.AttachTemplate(158878)));
      page.syncObject = mainPage.syncObject;
      page.propStoreMap = mainPage.propStoreMap;
      string[] lines = new string[4];
      lines[0] = ComponentInfo.DisableDisk(CloseSymbol(NetworkConverter.AttachTemplate(158891)), NetworkConverter.AttachTemplate(158918));
      lines[2] = CloseSymbol(NetworkConverter.AttachTemplate(158929));
      lines[3] = CloseSymbol(NetworkConverter.AttachTemplate(158962));
      page.parentMessage = lines;
      // Slots 0 to 4 stay empty; slot 5 targets this WindowStack itself, the target most subpages
      // put at slot 5.
      page.namesHandle = new DeviceQueue.DeploymentSite[6]
      {
        null,
        null,
        null,
        null,
        null,
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(87682), this)
      };
      return page;
    }

    private DeviceQueue CreateSecondPage()
    {
      DeviceQueue page = new DeviceQueue(ComponentInfo.DisableDisk(pagePrefix, NetworkConverter.AttachTemplate(158975)));
      page.syncObject = mainPage.syncObject;
      page.propStoreMap = mainPage.propStoreMap;
      string[] lines = new string[4];
      lines[0] = ComponentInfo.DisableDisk(CloseSymbol(NetworkConverter.AttachTemplate(87597)), NetworkConverter.AttachTemplate(158918));
      lines[2] = CloseSymbol(NetworkConverter.AttachTemplate(159000));
      lines[3] = CloseSymbol(NetworkConverter.AttachTemplate(158962));
      page.parentMessage = lines;
      page.namesHandle = new DeviceQueue.DeploymentSite[6]
      {
        null,
        null,
        null,
        null,
        null,
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(87682), this)
      };
      return page;
    }

    /// <summary>
    /// Returns a PageProvider over two DeviceQueues instead of a single page, so the root's third
    /// entry leads to a pair of pages: one with ten lines and thirteen slots, one with seven lines
    /// and six slots.
    /// </summary>
    private PageProvider CreateThirdPages()
    {
      DeviceQueue firstPage = new DeviceQueue(ComponentInfo.DisableDisk(pagePrefix, NetworkConverter.AttachTemplate(159033)));
      firstPage.syncObject = mainPage.syncObject;
      firstPage.propStoreMap = mainPage.propStoreMap;
      string[] firstLines = new string[10];
      firstLines[0] = ComponentInfo.DisableDisk(CloseSymbol(NetworkConverter.AttachTemplate(87624)), NetworkConverter.AttachTemplate(159046));
      firstLines[2] = NetworkConverter.AttachTemplate(159057);
      firstLines[3] = NetworkConverter.AttachTemplate(159106);
      firstLines[4] = NetworkConverter.AttachTemplate(159145);
      firstLines[5] = NetworkConverter.AttachTemplate(159194);
      firstLines[6] = NetworkConverter.AttachTemplate(159243);
      firstLines[7] = NetworkConverter.AttachTemplate(159292);
      firstLines[8] = NetworkConverter.AttachTemplate(159341);
      firstLines[9] = NetworkConverter.AttachTemplate(159390);
      firstPage.parentMessage = firstLines;
      // Slot 5 targets this WindowStack, and slot 12 holds a labelled site with no target.
      firstPage.namesHandle = new DeviceQueue.DeploymentSite[13]
      {
        null,
        null,
        null,
        null,
        null,
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(87682), this),
        null,
        null,
        null,
        null,
        null,
        null,
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(159439))
      };
      DeviceQueue secondPage = new DeviceQueue(ComponentInfo.DisableDisk(pagePrefix, NetworkConverter.AttachTemplate(159450)));
      secondPage.syncObject = mainPage.syncObject;
      secondPage.propStoreMap = mainPage.propStoreMap;
      string[] secondLines = new string[7];
      secondLines[0] = ComponentInfo.DisableDisk(CloseSymbol(NetworkConverter.AttachTemplate(87624)), NetworkConverter.AttachTemplate(159463));
      secondLines[2] = NetworkConverter.AttachTemplate(159474);
      secondLines[3] = NetworkConverter.AttachTemplate(159523);
      secondLines[4] = NetworkConverter.AttachTemplate(159572);
      secondLines[5] = NetworkConverter.AttachTemplate(159621);
      secondLines[6] = NetworkConverter.AttachTemplate(159670);
      secondPage.parentMessage = secondLines;
      secondPage.namesHandle = new DeviceQueue.DeploymentSite[6]
      {
        null,
        null,
        null,
        null,
        null,
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(87682), this)
      };
      // The provider ID is the unit prefix joined with a fixed suffix.
      string providerId = ComponentInfo.DisableDisk(pagePrefix, NetworkConverter.AttachTemplate(159719));
      return new PageProvider(providerId, new DeviceQueue[2] { firstPage, secondPage });
    }

    private DeviceQueue CreateFourthPage()
    {
      DeviceQueue page = new DeviceQueue(ComponentInfo.DisableDisk(pagePrefix, NetworkConverter.AttachTemplate(159730)));
      page.syncObject = mainPage.syncObject;
      page.propStoreMap = mainPage.propStoreMap;
      string[] lines = new string[1];
      lines[0] = ComponentInfo.DisableDisk(CloseSymbol(NetworkConverter.AttachTemplate(159751)), NetworkConverter.AttachTemplate(158918));
      page.parentMessage = lines;
      // Slots 0 to 4 and slot 12 are label-only sites; slot 5 targets this WindowStack.
      page.namesHandle = new DeviceQueue.DeploymentSite[12]
      {
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(159776)),
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(159793)),
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(159834)),
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(159863)),
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(159892)),
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(87682), this),
        null,
        null,
        null,
        null,
        null,
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(159921))
      };
      return page;
    }

    private DeviceQueue CreateFifthPage()
    {
      DeviceQueue page = new DeviceQueue(ComponentInfo.DisableDisk(pagePrefix, NetworkConverter.AttachTemplate(159942)));
      page.syncObject = mainPage.syncObject;
      page.propStoreMap = mainPage.propStoreMap;
      string[] lines = new string[6];
      // Unlike the other pages, the title line here has no suffix appended.
      lines[0] = this.CloseSymbol(NetworkConverter.AttachTemplate(87649));
      lines[2] = this.CloseSymbol(NetworkConverter.AttachTemplate(159973));
      lines[3] = this.CloseSymbol(NetworkConverter.AttachTemplate(160014));
      lines[4] = this.CloseSymbol(NetworkConverter.AttachTemplate(160061));
      lines[5] = this.CloseSymbol(NetworkConverter.AttachTemplate(160106));
      page.parentMessage = lines;
      // Slot 5 uses its own label with this WindowStack as target. Slot 12 leads to the provider
      // from CreateFifthSubPages, which builds both status pages, so building this page builds
      // that whole branch.
      page.namesHandle = new DeviceQueue.DeploymentSite[13]
      {
        null,
        null,
        null,
        null,
        null,
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(160141), this),
        null,
        null,
        null,
        null,
        null,
        null,
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(160156), CreateFifthSubPages())
      };
      return page;
    }

    private PageProvider CreateFifthSubPages()
    {
      DeviceQueue firstPage = new DeviceQueue(ComponentInfo.DisableDisk(pagePrefix, NetworkConverter.AttachTemplate(160173)));
      firstPage.syncObject = mainPage.syncObject;
      firstPage.propStoreMap = mainPage.propStoreMap;
      firstPage.parentMessage = new string[1] { NetworkConverter.AttachTemplate(160216) };
      // Slots 3 and 4 embed status pages built during construction; RefreshStatusPages later
      // builds fresh copies with the same IDs.
      firstPage.namesHandle = new DeviceQueue.DeploymentSite[6]
      {
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(160263)),
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(160290)),
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(160325)),
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(160366), CreateFuelStatusPage()),
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(160389), CreateSecondStatusPage()),
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(87682), this)
      };
      DeviceQueue secondPage = new DeviceQueue(ComponentInfo.DisableDisk(pagePrefix, NetworkConverter.AttachTemplate(160410)));
      secondPage.syncObject = mainPage.syncObject;
      secondPage.propStoreMap = mainPage.propStoreMap;
      secondPage.parentMessage = new string[1] { NetworkConverter.AttachTemplate(160453) };
      secondPage.namesHandle = new DeviceQueue.DeploymentSite[6]
      {
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(160500)),
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(160513)),
        null,
        null,
        null,
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(87682), this)
      };
      // This is the same ID string the status pages use as their slot 5 target, which links them
      // to this provider by ID rather than by object reference.
      string providerId = ComponentInfo.DisableDisk(pagePrefix, NetworkConverter.AttachTemplate(160532));
      return new PageProvider(providerId, new DeviceQueue[2] { firstPage, secondPage });
    }

    private DeviceQueue CreateFuelStatusPage()
    {
      DeviceQueue page = new DeviceQueue(ComponentInfo.DisableDisk(pagePrefix, NetworkConverter.AttachTemplate(160573)));
      page.syncObject = mainPage.syncObject;
      page.propStoreMap = mainPage.propStoreMap;
      double quantity = 0.0;
      bool bypassFailed = false;
      bool defaultUnit = true;
      // Without an EditClient the page shows quantity 0 in the default unit and the bypass line in
      // its not-failed form.
      if (PathTree.EditClient != null)
      {
        // Setup value 0 picks the first unit string below; any other value picks the second.
        defaultUnit = OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.USER_LBS_KGS) == 0;
        // Reads this unit's entry at index number - 1 in kilograms, converts it through
        // GenerateStream and multiplies by 1000; for example, a converted value of 2.5 displays as
        // 2500.
        quantity = 1000.0 * OptionsOptions.DetachPciture.GenerateStream(Weight.fromKg(PathTree.EditClient.EnablePath()[number - 1]));
        bypassFailed = PathTree.EditClient.fuel.filterBypass[number - 1].failed;
      }
      string[] lines = new string[8];
      lines[0] = NetworkConverter.AttachTemplate(160606);
      lines[1] = CloseSymbol(NetworkConverter.AttachTemplate(160366));
      string unit = defaultUnit ? NetworkConverter.AttachTemplate(160706) : NetworkConverter.AttachTemplate(160699);
      // The formatted quantity and unit are right-aligned in 12 characters after the label.
      lines[3] = ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(160653), string.Format(NetworkConverter.AttachTemplate(160674), (object) quantity, (object) unit).PadLeft(12));
      lines[5] = NetworkConverter.AttachTemplate(160713);
      lines[7] = ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(160754), bypassFailed ? NetworkConverter.AttachTemplate(160800) : NetworkConverter.AttachTemplate(160791));
      page.parentMessage = lines;
      // Slot 5 names its target by the ID string of CreateFifthSubPages' provider instead of
      // holding an object.
      page.namesHandle = new DeviceQueue.DeploymentSite[6]
      {
        null,
        null,
        null,
        null,
        null,
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(87682), ComponentInfo.DisableDisk(pagePrefix, NetworkConverter.AttachTemplate(160532)))
      };
      return page;
    }

    private DeviceQueue CreateSecondStatusPage()
    {
      DeviceQueue page = new DeviceQueue(ComponentInfo.DisableDisk(pagePrefix, NetworkConverter.AttachTemplate(160809)));
      page.syncObject = mainPage.syncObject;
      page.propStoreMap = mainPage.propStoreMap;
      string[] lines = new string[8];
      lines[0] = NetworkConverter.AttachTemplate(160606);
      lines[1] = CloseSymbol(NetworkConverter.AttachTemplate(160389));
      lines[3] = NetworkConverter.AttachTemplate(160840);
      lines[5] = NetworkConverter.AttachTemplate(160881);
      // This page reads no live data; its last line uses the same text the fuel status page shows
      // when the bypass is not failed.
      lines[7] = ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(160754), NetworkConverter.AttachTemplate(160791));
      page.parentMessage = lines;
      page.namesHandle = new DeviceQueue.DeploymentSite[6]
      {
        null,
        null,
        null,
        null,
        null,
        new DeviceQueue.DeploymentSite(NetworkConverter.AttachTemplate(87682), ComponentInfo.DisableDisk(pagePrefix, NetworkConverter.AttachTemplate(160532)))
      };
      return page;
    }

    internal override void CopyImage()
    {
      base.CopyImage();
      // After the base work, resetting to Init restamps stateChanged, so the self-test runs again
      // from the start.
      this.BiteState = BiteStateEnum.Init;
    }

    private void RefreshStatusPages()
    {
      this.lastRefresh = DateTime.Now;
      // Fresh pages are built and deployed on each call, so the EditClient values shown are the
      // ones read at this moment.
      this.CreateFuelStatusPage().DeployStub();
      this.CreateSecondStatusPage().DeployStub();
    }

    internal override void ProcessDirectory()
    {
      // The test is strictly greater than 0.5 s and runs once per call, so the real refresh period
      // also depends on how often ProcessDirectory is called.
      if (DateTime.Now.Subtract(this.lastRefresh).TotalSeconds > refreshInterval)
        this.RefreshStatusPages();
      switch (this.BiteState)
      {
        // Init lasts at least 4 s, then Sorting at least 10 s, so Ready comes about 14 s after
        // CopyImage at the earliest; None and Ready have no case and stay as they are.
        case BiteStateEnum.Init:
          if (DateTime.Now.Subtract(this.stateChanged).TotalSeconds < 4.0)
            break;
          this.BiteState = BiteStateEnum.Sorting;
          break;
        case BiteStateEnum.Sorting:
          if (DateTime.Now.Subtract(this.stateChanged).TotalSeconds < 10.0)
            break;
          this.BiteState = BiteStateEnum.Ready;
          break;
      }
    }

    public override DeviceQueue[] CloseView()
    {
      if (this.BiteState == BiteStateEnum.Ready)
        return new DeviceQueue[1] { this.mainPage };
      // Before Ready, a throwaway page with the root's ID, sync object and store map stands in for
      // the root page.
      DeviceQueue page = new DeviceQueue(this.mainPage.ID);
      page.syncObject = this.mainPage.syncObject;
      page.propStoreMap = this.mainPage.propStoreMap;
      if (this.BiteState == BiteStateEnum.Init)
      {
        string[] lines = new string[6];
        // Init shows a single line at index 5 with the unit number formatted into it.
        lines[5] = CloseSymbol(DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(160914), (object) this.number));
        page.parentMessage = lines;
      }
      else if (this.BiteState == BiteStateEnum.Sorting)
      {
        string[] lines = new string[8];
        lines[3] = this.CloseSymbol(NetworkConverter.AttachTemplate(160949));
        lines[4] = this.CloseSymbol(NetworkConverter.AttachTemplate(160972));
        lines[6] = this.CloseSymbol(NetworkConverter.AttachTemplate(161009));
        lines[7] = this.CloseSymbol(NetworkConverter.AttachTemplate(161030));
        page.parentMessage = lines;
      }
      return new DeviceQueue[1] { page };
    }

    /// <summary>
    /// None is the field's default until CopyImage first runs; ProcessDirectory never moves out of
    /// it, and CloseView then returns a placeholder with no lines set.
    /// </summary>
    private enum BiteStateEnum
    {
      None,
      Init,
      Sorting,
      Ready,
    }
  }
}
