/*
 * Declares DomainContext's delegate and climb mode enum, together with small predicates over
 * aircraft state, route items and legs. Three nested helper classes hold a threshold, an item
 * array or an index so that an instance method can test one value against that stored state.
 */
using CyvoTor;
using BeldaLor;
using ObdeTro;
using System;
using System.Collections.Generic;

namespace ZenreVio
{
  /// <summary>
  /// Flight Management System
  /// </summary>
  sealed partial class DomainContext : Element
  {
    #region Types

    public delegate void TreeNodeResolver(bool state);

    public enum climbModeEnum
    {
      econ,
      maxRate,
      maxAngle,
      engOut,
      rta,
      lrc,
      crz
    }
    #endregion

    /// <summary>
    /// Returns false on the ground, at vertical speed above 100, when the MouseWheelPage option is
    /// 0, or when neither TestFunction(1) nor TestFunction(2) holds; otherwise it returns true.
    /// </summary>
    private bool HideNetwork()
    {
      if (PathTree.EditClient.onGround || PathTree.EditClient.verticalSpeed > 100.0 || OptionsOptions.DetachPciture.OrderMenuItem(ObdeTro.CockpitSetupItemsEnum.MouseWheelPage) == 0 || (!PathTree.EditClient.TestFunction(1) && !PathTree.EditClient.TestFunction(2)))
        return false;
      return true;
    }

    private bool FreeNode(CommandHelper.ConfigFactory emm) => emm.ATAvailable;

    private bool EditRegistry(double emvdMode) => emvdMode < 50.0;

    private bool ViewResource(CommandHelper.ConfigFactory emm) => emm.hasPosition;

    private bool QuoteImage(Leg lg) => lg.segmentKey == common.FMS_SEGMENT_FPL_TMP;

    /// <summary>
    /// Matches any item that is not a waypoint and has a speedIndex of at most 1, so negative
    /// indexes also match.
    /// </summary>
    private bool AttachRegistry(RouteItem item) => item.itemType != RouteItem.ItemTypeEnum.Waypoint && item.speedIndex <= 1;

    private bool GenerateAssistant(RouteItem item) => item.vnavMiles.HasValue;

    private bool QuoteWindow(RouteItem item) => item.itemType != RouteItem.ItemTypeEnum.Waypoint;

    private bool ClearStore(RouteItem item) => item.itemType == RouteItem.ItemTypeEnum.Waypoint;

    private bool DeployStub(RouteItem item) => item.speedIndex == 1 || item.speedIndex == 2;

    private sealed class TemplateAttribute
    {
      public double parentVersion;

      /// <summary>
      /// A trackCode that does not end in DRAW_PROPOSED always passes. Any other leg passes only if
      /// it has an altitude above parentVersion, so a null altitude gives false.
      /// </summary>
      internal bool AttachTemplate(Leg leg)
      {
        if (leg.trackCode != null && !leg.trackCode.EndsWith(common.DRAW_PROPOSED))
          return true;
        double? alt = leg.alt;
        double threshold = this.parentVersion;
        return alt.GetValueOrDefault() > threshold && alt.HasValue;
      }
    }

    private sealed class DeploymentTree
    {
      public RouteItem[] parentVersion;
    }

    private sealed class MenuEditor
    {
      public int parentVersion;

      public DomainContext.DeploymentTree propStoreLength;

      /// <summary>
      /// Reads vnavMiles of the item at index parentVersion, which must be in range of the array.
      /// The lifted comparison returns false when vnavMiles is null.
      /// </summary>
      internal bool FormatContext(IconAttribute.ProcessInfo craftType)
      {
        double? vnavMiles = propStoreLength.parentVersion[parentVersion].vnavMiles;
        return craftType.parentVersion < vnavMiles;
      }
    }
  }
}
