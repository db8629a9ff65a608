/*
 * Assembles the communication subsystem of an Aircraft. It first creates the shared radio unit and
 * seven push-to-talk switches, then three REU card slots that pick those switches by array index.
 * Each slot gets a fault watching the main bus and Buses[1], and all slots share one cross-mute
 * gate. Two radio panels are always made, and a third only when the observer-panel flag is set.
 * All panels then receive one shared panel list, and the pilot call panel is created last.
 */
using BeldaLor;
using GalbeRiaSerial;
using ObdeTro;
using System.Collections.Generic;

internal partial class CommunicationSystem : LabeledItem
{
	public CommunicationSystem(Aircraft d) : base("Communication")
	{
		this.ReuCardSlots = new List<ReuCardSlot>();
		RadioUnit.SelcalEntry[] selcalEntries = new RadioUnit.SelcalEntry[]
		{
			new RadioUnit.SelcalEntry
			{
				Radio = RadioIDEnum.COM1,
				Name = "VHF1",
				SecondaryEntityId = EntityResolver.ToEntityId(GlobalEntityEnum.I_SELCAL_VHF1),
				PrimaryEntityId = EntityResolver.ToEntityId(GlobalEntityEnum.S_SELCAL_VHF1)
			},
			new RadioUnit.SelcalEntry
			{
				Radio = RadioIDEnum.COM2,
				Name = "VHF2",
				SecondaryEntityId = EntityResolver.ToEntityId(GlobalEntityEnum.I_SELCAL_VHF2),
				PrimaryEntityId = EntityResolver.ToEntityId(GlobalEntityEnum.S_SELCAL_VHF2)
			},
			new RadioUnit.SelcalEntry
			{
				Radio = RadioIDEnum.COM3,
				Name = "VHF3",
				SecondaryEntityId = EntityResolver.ToEntityId(GlobalEntityEnum.I_SELCAL_VHF3),
				PrimaryEntityId = EntityResolver.ToEntityId(GlobalEntityEnum.S_SELCAL_VHF3)
			},
			new RadioUnit.SelcalEntry
			{
				Radio = RadioIDEnum.HF1,
				Name = "HF1",
				SecondaryEntityId = EntityResolver.ToEntityId(GlobalEntityEnum.I_SELCAL_HF1),
				PrimaryEntityId = EntityResolver.ToEntityId(GlobalEntityEnum.S_SELCAL_HF1)
			},
			new RadioUnit.SelcalEntry
			{
				Radio = RadioIDEnum.HF2,
				Name = "HF2",
				SecondaryEntityId = EntityResolver.ToEntityId(GlobalEntityEnum.I_SELCAL_HF2),
				PrimaryEntityId = EntityResolver.ToEntityId(GlobalEntityEnum.S_SELCAL_HF2)
			}
		};
		// The radio unit runs on Buses[0] and uses the HILO chime sound, so the mode's Buses needs
		// at least two entries, since Buses[1] is read below.
		this.PrimaryRadio = new RadioUnit(d.ActiveMode.Buses[0], selcalEntries, d.WarningState.SoundsByChime[AuralWarningManager.ChimeType.HILO]);
		// Order matters: the slots below pick switches by index, with even indexes 0, 2 and 4 for
		// the captain, odd indexes 1, 3 and 5 for the F/O, and 6 for the observer.
		this.PttSwitches = new MultiStateSwitch[]
		{
			new MultiStateSwitch("Yoke PTT RT captain", EntityResolver.ToEntityId(GlobalEntityEnum.S_YOKE_PTT_RT_CAPT), ElementCategory.Communication, new string[]
			{
				"Normal",
				"Pushed"
			}),
			new MultiStateSwitch("Yoke PTT RT F/O", EntityResolver.ToEntityId(GlobalEntityEnum.S_YOKE_PTT_RT_FO), ElementCategory.Communication, new string[]
			{
				"Normal",
				"Pushed"
			}),
			new MultiStateSwitch("Yoke PTT IC captain", EntityResolver.ToEntityId(GlobalEntityEnum.S_YOKE_PTT_IC_CAPT), ElementCategory.Communication, new string[]
			{
				"Normal",
				"Pushed"
			}),
			new MultiStateSwitch("Yoke PTT IC F/O", EntityResolver.ToEntityId(GlobalEntityEnum.S_YOKE_PTT_IC_FO), ElementCategory.Communication, new string[]
			{
				"Normal",
				"Pushed"
			}),
			new MultiStateSwitch("Hand Mic PTT captain", EntityResolver.ToEntityId(GlobalEntityEnum.S_HAND_MIC_PTT_CAPT), ElementCategory.Communication, new string[]
			{
				"Normal",
				"Pushed"
			}),
			new MultiStateSwitch("Hand Mic PTT F/O", EntityResolver.ToEntityId(GlobalEntityEnum.S_HAND_MIC_PTT_FO), ElementCategory.Communication, new string[]
			{
				"Normal",
				"Pushed"
			}),
			new MultiStateSwitch("Hand Mic PTT observer", EntityResolver.ToEntityId(GlobalEntityEnum.S_HAND_MIC_PTT_OBS), ElementCategory.Communication, new string[]
			{
				"Normal",
				"Pushed"
			})
		};
		List<ReuCardSlot> slotList = this.ReuCardSlots;
		// Slots are indexed 0 captain, 1 F/O, 2 observer; slots, foSlots and observerSlots all
		// refer to this same array.
		ReuCardSlot[] slots = new ReuCardSlot[3];
		int captainIndex = 0;
		int id = 0;
		int radioIndex = 0;
		GlobalEntityId radioPanelEntityId = EntityResolver.ToEntityId(GlobalEntityEnum.F_REU_CARD_CAPT);
		Element[] controlIds = new Bus[]
		{
			d.ActiveMode.MainBus,
			d.ActiveMode.Buses[1]
		};
		// Captain slot takes yoke RT (0), yoke IC (2) and hand mic (4).
		slots[captainIndex] = new ReuCardSlot(id, new ReuCardFault(radioIndex, radioPanelEntityId, controlIds), this.PttSwitches[0], this.PttSwitches[2], this.PttSwitches[4]);
		ReuCardSlot[] foSlots = slots;
		int foIndex = 1;
		int foId = 1;
		int radioIndex2 = 1;
		GlobalEntityId radioPanelEntityId2 = EntityResolver.ToEntityId(GlobalEntityEnum.F_REU_CARD_FO);
		// A new bus array is built for each fault rather than reusing the previous one.
		controlIds = new Bus[]
		{
			d.ActiveMode.MainBus,
			d.ActiveMode.Buses[1]
		};
		foSlots[foIndex] = new ReuCardSlot(foId, new ReuCardFault(radioIndex2, radioPanelEntityId2, controlIds), this.PttSwitches[1], this.PttSwitches[3], this.PttSwitches[5]);
		ReuCardSlot[] observerSlots = slots;
		int observerIndex = 2;
		int id2 = 2;
		int radioIndex3 = 2;
		GlobalEntityId radioPanelEntityId3 = EntityResolver.ToEntityId(GlobalEntityEnum.F_REU_CARD_OBS);
		controlIds = new Bus[]
		{
			d.ActiveMode.MainBus,
			d.ActiveMode.Buses[1]
		};
		// The observer has no yoke, so only the hand mic switch (6) is passed and both yoke
		// arguments are null.
		observerSlots[observerIndex] = new ReuCardSlot(id2, new ReuCardFault(radioIndex3, radioPanelEntityId3, controlIds), null, null, this.PttSwitches[6]);
		// Added only after all three entries are filled, so the list order is captain, F/O,
		// observer.
		slotList.AddRange(slots);
		this.crossMuteGate = new GateElement("Cross Mute", ElementCategory.Communication, EntityResolver.ToEntityId(GlobalEntityEnum.B_CROSS_MUTE), new GateElement.GateStateQuery(this.IsCrossMuteEnabled));
		// One gate instance is shared by all three slots, so its IsCrossMuteEnabled query result
		// applies to every slot alike.
		this.ReuCardSlots[0].MuteGate = this.crossMuteGate;
		this.ReuCardSlots[1].MuteGate = this.crossMuteGate;
		this.ReuCardSlots[2].MuteGate = this.crossMuteGate;
		this.PanelSlots = new List<RadioPanel3>
		{
			new RadioPanel3(d, 0),
			new RadioPanel3(d, 1)
		};
		if (AircraftOptions.FeatureFlags.HasObserverPanel)
		{
			this.PanelSlots.Add(new RadioPanel3(d, 2));
		}
		// Linking runs after the optional third panel is added, so every panel, itself included,
		// holds a reference to this one list.
		this.PanelSlots.ForEach(delegate (RadioPanel3 ctm)
		{
			LinkPanel(ctm);
		});
		this.Controller = new PilotCallPanel(d);
	}
	private void LinkPanel(RadioPanel3 d)
	{
		d.RelatedPanels = this.PanelSlots;
	}
	public List<RadioPanel3> PanelSlots;
	public RadioUnit PrimaryRadio;
	public List<ReuCardSlot> ReuCardSlots;
	public MultiStateSwitch[] PttSwitches;
	private GateElement crossMuteGate;
	public PilotCallPanel Controller;
}
