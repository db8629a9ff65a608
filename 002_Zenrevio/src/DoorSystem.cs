/*
 * Groups the aircraft's twelve doors, including the air stairs, into one labeled item. The
 * constructor builds a fixed array of DoorFault objects and registers the class's attributed
 * properties under the "doors." prefix. Each named property reads or writes IsOpen on one fixed
 * slot of that array. Refresh, Sync and SerializeDoors pass over every door in array order, and a
 * DoorLockPanel is also created for the same aircraft.
 */
using System.Collections.Generic;
using System.Xml.Linq;

internal class DoorSystem : LabeledItem
{
	/// <summary>
	/// The array order is fixed, and each named property below depends on a door's position in it,
	/// so reordering the constructor's entries changes which door each property controls.
	/// </summary>
	private DoorFault[] doors;

	public IEnumerable<DoorFault> Doors => doors;

	/// <summary>
	/// Yields each door's XML lazily in array order and skips any door whose Serialize returns
	/// null, so the output can hold fewer than twelve elements; nothing runs until the sequence is
	/// enumerated.
	/// </summary>
	public IEnumerable<XElement> SerializeDoors()
	{
		foreach (DoorFault door in doors)
		{
			XElement element = door.Serialize();
			if (element != null)
			{
				yield return element;
			}
		}
	}

	public void Refresh()
	{
		foreach (DoorFault door in Doors)
		{
			door.Refresh();
		}
	}

	public void Sync()
	{
		foreach (DoorFault door in Doors)
		{
			door.Sync();
		}
	}

	/// <summary>
	/// Slot 0 matches the first entry built in the constructor, and each following property uses
	/// the next index up to 0xB (11), the last of the twelve entries.
	/// </summary>
	[PropertyMeta("equip", "Equipment door")]
	public bool EquipDoor
	{
		get
		{
			return doors[0x0].IsOpen;
		}
		set
		{
			doors[0x0].IsOpen = value;
		}
	}

	[PropertyMeta("fwd_entry", "Forward entry door")]
	public bool ForwardEntryDoor
	{
		get
		{
			return doors[0x1].IsOpen;
		}
		set
		{
			doors[0x1].IsOpen = value;
		}
	}

	[PropertyMeta("left_fwd_overwing", "Left forward overwing door")]
	public bool LeftForwardOverwingDoor
	{
		get
		{
			return doors[0x2].IsOpen;
		}
		set
		{
			doors[0x2].IsOpen = value;
		}
	}

	[PropertyMeta("left_aft_overwing", "Left aft overwing door")]
	public bool LeftAftOverwingDoor
	{
		get
		{
			return doors[0x3].IsOpen;
		}
		set
		{
			doors[0x3].IsOpen = value;
		}
	}

	[PropertyMeta("aft_entry", "Aft entry door")]
	public bool AftEntryDoor
	{
		get
		{
			return doors[0x4].IsOpen;
		}
		set
		{
			doors[0x4].IsOpen = value;
		}
	}

	[PropertyMeta("fwd_service", "Forward service door")]
	public bool ForwardServiceDoor
	{
		get
		{
			return doors[0x5].IsOpen;
		}
		set
		{
			doors[0x5].IsOpen = value;
		}
	}

	[PropertyMeta("right_fwd_overwing", "Right forward overwing door")]
	public bool RightForwardOverwingDoor
	{
		get
		{
			return doors[0x6].IsOpen;
		}
		set
		{
			doors[0x6].IsOpen = value;
		}
	}

	[PropertyMeta("right_aft_overwing", "Right aft overwing door")]
	public bool RightAftOverwingDoor
	{
		get
		{
			return doors[0x7].IsOpen;
		}
		set
		{
			doors[0x7].IsOpen = value;
		}
	}

	[PropertyMeta("aft_service", "Aft service door")]
	public bool AftServiceDoor
	{
		get
		{
			return doors[0x8].IsOpen;
		}
		set
		{
			doors[0x8].IsOpen = value;
		}
	}

	[PropertyMeta("fwd_cargo", "Forward cargo")]
	public bool ForwardCargoDoor
	{
		get
		{
			return doors[0x9].IsOpen;
		}
		set
		{
			doors[0x9].IsOpen = value;
		}
	}

	[PropertyMeta("aft_cargo", "Aft cargo")]
	public bool AftCargoDoor
	{
		get
		{
			return doors[0xA].IsOpen;
		}
		set
		{
			doors[0xA].IsOpen = value;
		}
	}

	[PropertyMeta("airstairs", "Air Stairs")]
	public bool AirStairs
	{
		get
		{
			return doors[0xB].IsOpen;
		}
		set
		{
			doors[0xB].IsOpen = value;
		}
	}

	public DoorSystem(Aircraft aa) : base("Doors")
	{
		// Passes the "doors." prefix together with this instance, whose properties carry keys such
		// as "equip"; this call runs before the door array below is assigned.
		PropertyMetaAttribute.Register("doors.", this);
		// Entry order here fixes the indices the properties use, while the two flags and the
		// trailing short label are passed through to each DoorFault as given.
		this.doors = new DoorFault[]
		{
			new DoorFault(aa, "Equip", ObdeTro.GlobalEntityEnum.I_OH_DOOR_EQUIP, false, true, "Equip"),
			new DoorFault(aa, "Fwd entry", ObdeTro.GlobalEntityEnum.I_OH_DOOR_FWD_ENTRY, true, true, "Fwd entry"),
			new DoorFault(aa, "Left Fwd Overwing", ObdeTro.GlobalEntityEnum.I_OH_DOOR_LEFT_FWD_OVERWING, false, true, "Fwd Overwing"),
			new DoorFault(aa, "Left Aft Overwing", ObdeTro.GlobalEntityEnum.I_OH_DOOR_LEFT_AFT_OVERWING, false, true, "Aft Overwing"),
			new DoorFault(aa, "Aft Entry", ObdeTro.GlobalEntityEnum.I_OH_DOOR_AFT_ENTRY, false, true, "Aft Entry"),
			new DoorFault(aa, "Fwd Service", ObdeTro.GlobalEntityEnum.I_OH_DOOR_FWD_SERVICE, true, false, "Fwd Service"),
			new DoorFault(aa, "Right Fwd Overwing", ObdeTro.GlobalEntityEnum.I_OH_DOOR_RIGHT_FWD_OVERWING, false, false, "Fwd Overwing"),
			new DoorFault(aa, "Right Aft Overwing", ObdeTro.GlobalEntityEnum.I_OH_DOOR_RIGHT_AFT_OVERWING, false, false, "Aft Overwing"),
			new DoorFault(aa, "Aft Service", ObdeTro.GlobalEntityEnum.I_OH_DOOR_AFT_SERVICE, true, false, "Aft Service"),
			new DoorFault(aa, "Fwd Cargo", ObdeTro.GlobalEntityEnum.I_OH_DOOR_FWD_CARGO, true, false, "Fwd Cargo"),
			new DoorFault(aa, "Aft Cargo", ObdeTro.GlobalEntityEnum.I_OH_DOOR_AFT_CARGO, true, false, "Aft Cargo"),
			new DoorFault(aa, "Air Stairs", ObdeTro.GlobalEntityEnum.I_OH_DOOR_AIRSTAIRS, true, true, "Air Stairs")
		};
		// The panel is constructed for the aircraft but is not kept in any field here.
		new DoorLockPanel(aa);
	}
}
