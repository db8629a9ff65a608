/*
 * Builds the single instance that owns the cockpit warning controls. It creates a warning group
 * for each mapped system enum value, a fire audio element and a bell cutout switch. For each of
 * two sides it adds a master caution switch and lamp, a recall switch, and a fire warning switch
 * and lamp. Each control is wired to a callback, so later behaviour runs through handlers such as
 * OnRecallPushed and state getters. WarningGroup reaches back here through Instance and GetItem.
 */
using System;
using System.Collections.Generic;
using ObdeTro;
using AlteLin;

partial class WarningIndicators : LabeledItem
{
    static WarningIndicators _instance;
    public static WarningIndicators Instance { get { return _instance; } }

    Dictionary<ZenreVio.warningGroupEnum, WarningGroup> _groups = new Dictionary<ZenreVio.warningGroupEnum, WarningGroup>();

    /// <summary>
    /// Throws KeyNotFoundException for any enum value the constructor's switch skipped, because
    /// only mapped values get a group.
    /// </summary>
    public static WarningGroup GetItem(ZenreVio.warningGroupEnum group) { return Instance._groups[group]; }

    public bool IsArmed;
    bool _lightTest;
    bool _stateChanged;
    bool _fireActive;
    AudioElement _fireAudio;
    MultiStateSwitch _bellCutoutSwitch;
    /// <summary>
    /// Side 1 is stored at index 0 and side 2 at index 1.
    /// </summary>
    MultiStateSwitch[] _recallSwitches = new MultiStateSwitch[2];

    public GearHornCutoutSwitch GearHornCutouts = new GearHornCutoutSwitch();

    private WarningIndicators() : base("Warning")
    {
        // Whether the fire audio plays is decided by the IsFireAudioActive callback passed here.
        _fireAudio = new AudioElement("Fire audio", "fire.wav", true, IsFireAudioActive, true, 1);

        // Enum.GetValues yields every declared value. Each value the switch maps gets a
        // WarningGroup keyed by it and named from its ToString text. For example, HYD becomes a
        // lamp named "Warn HYD" on I_MC_HYDRAULICS.
        foreach (ZenreVio.warningGroupEnum p in Enum.GetValues(typeof(ZenreVio.warningGroupEnum)))
        {
            GlobalEntityEnum entEnum;
            switch (p)
            {
                case ZenreVio.warningGroupEnum.AIR_COND: entEnum = GlobalEntityEnum.I_MC_AIRCOND; break;
                case ZenreVio.warningGroupEnum.ANTI_ICE: entEnum = GlobalEntityEnum.I_MC_ANTIICE; break;
                case ZenreVio.warningGroupEnum.APU: entEnum = GlobalEntityEnum.I_MC_APU; break;
                case ZenreVio.warningGroupEnum.DOORS: entEnum = GlobalEntityEnum.I_MC_DOORS; break;
                case ZenreVio.warningGroupEnum.ELEC: entEnum = GlobalEntityEnum.I_MC_ELEC; break;
                case ZenreVio.warningGroupEnum.ENG: entEnum = GlobalEntityEnum.I_MC_ENG; break;
                case ZenreVio.warningGroupEnum.FLT_CONT: entEnum = GlobalEntityEnum.I_MC_FLT_CONT; break;
                case ZenreVio.warningGroupEnum.FUEL: entEnum = GlobalEntityEnum.I_MC_FUEL; break;
                case ZenreVio.warningGroupEnum.HYD: entEnum = GlobalEntityEnum.I_MC_HYDRAULICS; break;
                case ZenreVio.warningGroupEnum.IRS: entEnum = GlobalEntityEnum.I_MC_IRS; break;
                case ZenreVio.warningGroupEnum.OVERHEAD: entEnum = GlobalEntityEnum.I_MC_OVERHEAD; break;
                case ZenreVio.warningGroupEnum.OVHT_DET: entEnum = GlobalEntityEnum.I_MC_OVHT; break;
                // The continue applies to the foreach, so unmapped values get no group and no
                // lamp.
                default: continue;
            }
            _groups[p] = new WarningGroup(p.ToString(), entEnum);

        }
        _bellCutoutSwitch = new MultiStateSwitch("Bell cutout", EntityResolver.ToEntityId(GlobalEntityEnum.S_FIRE_BELL_CUTOUT), ElementCategory.Fire, OnBellCutout, "Off", "Pushed");

        // Both passes build the same set of controls and differ only in the entity ids that the
        // ternaries below pick for side 1 or side 2.
        for (int p = 1; p <= 2; p++)
        {

            GlobalEntityEnum mc_indicatorlight = p == 1 ? GlobalEntityEnum.I_MC_INDICATORLIGHT_1 : GlobalEntityEnum.I_MC_INDICATORLIGHT_2;
            GlobalEntityEnum firewarnlight = p == 1 ? GlobalEntityEnum.I_CP_FIREWARN_1LIGHT : GlobalEntityEnum.I_CP_FIREWARN_2LIGHT;
            GlobalEntityEnum firewarn_l = p == 1 ? GlobalEntityEnum.S_CP_FIRE_WARN_1_L : GlobalEntityEnum.S_CP_FIRE_WARN_2_L;
            GlobalEntityEnum mc_buttonlight = p == 1 ? GlobalEntityEnum.I_MC_BUTTONLIGHT_1 : GlobalEntityEnum.I_MC_BUTTONLIGHT_2;
            GlobalEntityEnum recall = p == 1 ? GlobalEntityEnum.S_CP_RECALL_1 : GlobalEntityEnum.S_CP_RECALL_2;

            MultiStateSwitch master_caution_sw = new MultiStateSwitch("Master caution " + p, EntityResolver.ToEntityId(mc_buttonlight), ElementCategory.Warning, OnMasterCautionPushed, "Off", "Pushed");

            // Only the recall switches are kept in a field; the other controls in this loop are
            // held in locals.
            _recallSwitches[p - 1] = new MultiStateSwitch("Recall " + p, EntityResolver.ToEntityId(recall), ElementCategory.Warning, OnRecallPushed, "Off", "Pushed");

            IndicatorLamp master_caution_ind = new IndicatorLamp("Master caution " + p, EntityResolver.ToEntityId(mc_indicatorlight), ElementCategory.Warning, GetMasterCautionState, BeldaLor.IndicatorColor.WARNING_YELLOW);
            master_caution_ind.IsFlashing = true;

            MultiStateSwitch fire_warning_sw = new MultiStateSwitch("Fire warning " + p, EntityResolver.ToEntityId(firewarn_l), ElementCategory.Warning, OnFireWarningPushed, "Off", "Pushed");

            IndicatorLamp fire_warning_ind = new IndicatorLamp("Fire warning " + p, EntityResolver.ToEntityId(firewarnlight), ElementCategory.Warning, GetFireWarningState, BeldaLor.IndicatorColor.WARNING_RED);
            fire_warning_ind.IsFlashing = true;

        }
        
    }

    /// <summary>
    /// Convenience overload that passes null as the bound value.
    /// </summary>
    public void Bind(ElementLink link)
    {
        Bind(link, null);
    }

    void OnRecallPushed(int left_right, int value)
    {
        // Only a reported value of 0 triggers Clear; left_right is not consulted, so both recall
        // switches behave alike.
        if (value == 0)
            Clear();
    }
}
