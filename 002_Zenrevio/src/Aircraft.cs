/*
 * Exposes an aircraft's system loads, fuel, cargo, passenger and weight figures as properties
 * tagged with PropertyMeta keys, and hands most reads, writes and actions to delegates obtained
 * from Module1.Invoke with a fixed integer index. Each forwarding member casts the returned object
 * to a specific delegate type and calls it with this instance plus its own arguments, so its
 * result comes entirely from that delegate. Capacities and maximum weights are constant literals.
 * The kg-named and zone_N properties chain into other properties of the same class.
 */
using System.Runtime.CompilerServices;
using AlteLin;

internal partial class Aircraft : AircraftController<IFlightSimulatorSession>, IQtgDataSource
{
    /// <summary>
    /// Seven system.timers.internal load properties follow one pattern: each is read-only and calls
    /// the delegate at indices 436 through 442, in declaration order.
    /// </summary>
    [PropertyMeta("system.timers.internal.hardware", "Hardware")]
    public double HardwareLoad
    {
        get
        {
            // The object from Module1.Invoke is cast to GetVolume before the call, so if that
            // index yields a different delegate type the cast throws InvalidCastException.
            return ((GetVolume)Module1.Invoke(436))(this);
        }
    }

    [PropertyMeta("system.timers.internal.aircraftSystems", "Aircraft systems")]
    public double AircraftSystemsLoad
    {
        get
        {
            return ((AircraftSystemsLoadGetter)Module1.Invoke(437))(this);
        }
    }

    [PropertyMeta("system.timers.internal.ioElements", "IO elements")]
    public double IoElementsLoad
    {
        get
        {
            return ((GetX)Module1.Invoke(438))(this);
        }
    }

    /// <summary>
    /// Total is not computed from the other load properties in this class; it comes from its own
    /// delegate at index 439.
    /// </summary>
    [PropertyMeta("system.timers.internal.total", "Total")]
    public double TotalLoad
    {
        get
        {
            return ((GetY)Module1.Invoke(439))(this);
        }
    }

    [PropertyMeta("system.timers.internal.network", "Network")]
    public double NetworkLoad
    {
        get
        {
            return ((GetZ)Module1.Invoke(440))(this);
        }
    }

    [PropertyMeta("system.timers.internal.asyncFast", "Async fast")]
    public double AsyncFastLoad
    {
        get
        {
            return ((AsyncFastLoadGetter)Module1.Invoke(441))(this);
        }
    }

    [PropertyMeta("system.timers.internal.asyncSlow", "Async slow")]
    public double AsyncSlowLoad
    {
        get
        {
            return ((AsyncSlowLoadGetter)Module1.Invoke(442))(this);
        }
    }

    /// <summary>
    /// Returns whatever the TryHandle delegate reports for this aircraft and the given session;
    /// this method adds no checks of its own.
    /// </summary>
    public bool Validate(ISimulatorSession session)
    {
        return ((TryHandle)Module1.Invoke(443))(this, session);
    }

    /// <summary>
    /// ResetFlag and SetFlag write Flagged directly instead of going through Module1. NoInlining
    /// keeps each one as a separate call that the JIT does not fold into its callers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetFlag()
    {
        Flagged = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetFlag()
    {
        Flagged = true;
    }

    /// <summary>
    /// Both booleans go unchanged, in the same order, to the delegate at index 444 along with this
    /// instance.
    /// </summary>
    public void ApplyFlags(bool first, bool second)
    {
        ((SetFlagsHandler)Module1.Invoke(444))(this, first, second);
    }

    public bool CheckFlag(bool value)
    {
        return ((CheckFlagHandler)Module1.Invoke(445))(this, value);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsReady()
    {
        // Readiness comes from simulatorLink rather than a Module1 delegate, so it reflects that
        // link's state at the moment of the call.
        return simulatorLink.IsReady();
    }

    /// <summary>
    /// AssignZone, GetZone and UpdateZone share the zone index and BeldaLor.Weight type, and each
    /// has its own delegate (446, 447, 448). No range check on zone happens here, so any bounds
    /// handling is left to those delegates.
    /// </summary>
    public void AssignZone(int zone, BeldaLor.Weight quantity)
    {
        ((AssignZoneHandler)Module1.Invoke(446))(this, zone, quantity);
    }

    public BeldaLor.Weight GetZone(int zone)
    {
        return ((GetReference)Module1.Invoke(447))(this, zone);
    }

    public void UpdateZone(int zone, BeldaLor.Weight quantity)
    {
        ((SetReferenceAt)Module1.Invoke(448))(this, zone, quantity);
    }

    /// <summary>
    /// Each tank amount has separate getter and setter delegates (449 and 450 for the left tank).
    /// The setter receives the raw value with no clamping against LeftTankCapacityKg in this class.
    /// </summary>
    [PropertyMeta("aircraft.fuel.left.amount.kg", "Amount of fuel in left tank in KG")]
    public double FuelLeftTankKg
    {
        get
        {
            return ((FuelLeftTankKgGetter)Module1.Invoke(449))(this);
        }
        set
        {
            ((FuelLeftTankKgSetter)Module1.Invoke(450))(this, value);
        }
    }

    [PropertyMeta("aircraft.fuel.center.amount.kg", "Amount of fuel in center tank in KG")]
    public double FuelCenterTankKg
    {
        get
        {
            return ((FuelCenterTankKgGetter)Module1.Invoke(451))(this);
        }
        set
        {
            ((FuelCenterTankKgSetter)Module1.Invoke(452))(this, value);
        }
    }

    [PropertyMeta("aircraft.fuel.right.amount.kg", "Amount of fuel in right tank in KG")]
    public double FuelRightTankKg
    {
        get
        {
            return ((FuelRightTankKgGetter)Module1.Invoke(453))(this);
        }
        set
        {
            ((FuelRightTankKgSetter)Module1.Invoke(454))(this, value);
        }
    }

    /// <summary>
    /// Total fuel is read-only and comes from its own delegate rather than from adding the three
    /// tank properties here.
    /// </summary>
    [PropertyMeta("aircraft.fuel.total.amount", "Amount of total fuel", "kg")]
    public double FuelTotalKg
    {
        get
        {
            return ((FuelTotalKgGetter)Module1.Invoke(455))(this);
        }
    }

    [PropertyMeta("aircraft.fuel.center.capacity", "Center tank capacity", "kg")]
    public double CenterTankCapacityKg
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // With 3915 kg in each wing tank, the three tank constants sum to 13066 + 3915 + 3915
            // = 22896 kg. FuelTotalCapacityKg is fetched from a delegate and is not computed from
            // these literals in this class.
            return 13066.0;
        }
    }

    [PropertyMeta("aircraft.fuel.left.capacity", "Left wing tank capacity", "kg")]
    public double LeftTankCapacityKg
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return 3915.0;
        }
    }

    [PropertyMeta("aircraft.fuel.right.capacity", "Right wing tank capacity", "kg")]
    public double RightTankCapacityKg
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return 3915.0;
        }
    }

    [PropertyMeta("aircraft.fuel.total.capacity", "Total fuel capacity", "kg")]
    public double FuelTotalCapacityKg
    {
        get
        {
            return ((FuelTotalCapacityKgGetter)Module1.Invoke(456))(this);
        }
    }

    /// <summary>
    /// Like the fuel setters, the cargo setters pass the value straight through, with no check here
    /// against the 3000 kg capacities below.
    /// </summary>
    [PropertyMeta("aircraft.cargo.forward.amount", "Forward cargo amount", "kg")]
    public double ForwardCargoKg
    {
        get
        {
            return ((ForwardCargoKgGetter)Module1.Invoke(457))(this);
        }
        set
        {
            ((ForwardCargoKgSetter)Module1.Invoke(458))(this, value);
        }
    }

    [PropertyMeta("aircraft.cargo.aft.amount", "Aft cargo amount", "kg")]
    public double AftCargoKg
    {
        get
        {
            return ((AftCargoKgGetter)Module1.Invoke(459))(this);
        }
        set
        {
            ((AftCargoKgSetter)Module1.Invoke(460))(this, value);
        }
    }

    [PropertyMeta("aircraft.cargo.forward.capacity", "Forward cargo capacity", "kg")]
    public double ForwardCargoCapacityKg
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return 3000.0;
        }
    }

    [PropertyMeta("aircraft.cargo.aft.capacity", "Aft cargo capacity", "kg")]
    public double AftCargoCapacityKg
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return 3000.0;
        }
    }

    /// <summary>
    /// The zone_N properties are aliases. For example, zone 1 reads PassengerCountZone1, which
    /// indexes GetZonePassengerCounts()[0], so each read calls GetZonePassengerCounts again.
    /// </summary>
    [PropertyMeta("aircraft.passengers.zone_1", "Amount of passengers in zone 1")]
    public int PassengersZone1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.PassengerCountZone1;
        }
    }

    [PropertyMeta("aircraft.passengers.zone_2", "Amount of passengers in zone 2")]
    public int PassengersZone2
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.PassengerCountZone2;
        }
    }

    [PropertyMeta("aircraft.passengers.zone_3", "Amount of passengers in zone 3")]
    public int PassengersZone3
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.PassengerCountZone3;
        }
    }

    [PropertyMeta("aircraft.passengers.zone_4", "Amount of passengers in zone 4")]
    public int PassengersZone4
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.PassengerCountZone4;
        }
    }

    [PropertyMeta("aircraft.passengers.total", "Total amount of passengers")]
    public int PassengerTotal
    {
        get
        {
            // Total passengers come from a delegate, not from summing the four zone counts here.
            return ((IntGetter)Module1.Invoke(461))(this);
        }
    }

    [PropertyMeta("aircraft.passengers.zone1.amount", "Amount of passengers in zone 1")]
    public int PassengerCountZone1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // Zones 1 to 4 map to indices 0 to 3 of the returned array. If the array is shorter
            // than four elements, reading a missing zone throws IndexOutOfRangeException.
            return this.GetZonePassengerCounts()[0];
        }
    }

    [PropertyMeta("aircraft.passengers.zone2.amount", "Amount of passengers in zone 2")]
    public int PassengerCountZone2
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.GetZonePassengerCounts()[1];
        }
    }

    [PropertyMeta("aircraft.passengers.zone3.amount", "Amount of passengers in zone 3")]
    public int PassengerCountZone3
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.GetZonePassengerCounts()[2];
        }
    }

    [PropertyMeta("aircraft.passengers.zone4.amount", "Amount of passengers in zone 4")]
    public int PassengerCountZone4
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.GetZonePassengerCounts()[3];
        }
    }

    [PropertyMeta("aircraft.passengers.zone1.capacity", "Capacity of passengers in zone 1")]
    public int PassengerCapacityZone1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // The zone capacities 16 + 42 + 54 + 48 add up to 160, matching the seat count given
            // in the SeatOccupancy metadata.
            return 16;
        }
    }

    [PropertyMeta("aircraft.passengers.zone2.capacity", "Capacity of passengers in zone 2")]
    public int PassengerCapacityZone2
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return 42;
        }
    }

    [PropertyMeta("aircraft.passengers.zone3.capacity", "Capacity of passengers in zone 3")]
    public int PassengerCapacityZone3
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return 54;
        }
    }

    [PropertyMeta("aircraft.passengers.zone4.capacity", "Capacity of passengers in zone 4")]
    public int PassengerCapacityZone4
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return 48;
        }
    }

    /// <summary>
    /// Reading returns SeatOccupancyFlags as is, and this getter makes no copy of its own. Writing
    /// hands the whole array to the delegate at index 462.
    /// </summary>
    [PropertyMeta("aircraft.passengers.seatOccupation", "Passenger seat occupation: 16 seats first zone + 42 second zone + 54 third zone + 48 forth zone = 160 seats in total (= array length)", Order = 2)]
    public bool[] SeatOccupancy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.SeatOccupancyFlags;
        }
        set
        {
            ((BoolArraySetter)Module1.Invoke(462))(this, value);
        }
    }

    [PropertyMeta("aircraft.passengers.total.weight", "Total weight of all passengers", "kg")]
    public double PassengersTotalWeightKg
    {
        get
        {
            return ((AltitudeProvider)Module1.Invoke(463))(this);
        }
    }

    /// <summary>
    /// Pilot and flight attendant weights each come from their own delegate, at indices 464 and
    /// 465.
    /// </summary>
    [PropertyMeta("aircraft.crew.pilots.weight", "Weight of the pilots", "kg")]
    public double PilotsWeightKg
    {
        get
        {
            return ((PilotsWeightKgGetter)Module1.Invoke(464))(this);
        }
    }

    [PropertyMeta("aircraft.crew.flightAttendants.weight", "Weight of the flight attendants", "kg")]
    public double FlightAttendantsWeightKg
    {
        get
        {
            return ((FlightAttendantsWeightKgGetter)Module1.Invoke(465))(this);
        }
    }

    /// <summary>
    /// GrossWeightKg and ZeroFuelWeightKg forward to GrossWeight and ZeroFuelWeight, so each kg key
    /// reports the same value as its plain counterpart.
    /// </summary>
    [PropertyMeta("aircraft.weight.gross.kg", "Aircraft gross weight in kg")]
    public double GrossWeightKg
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.GrossWeight;
        }
    }

    [PropertyMeta("aircraft.weight.zfw.kg", "Zero fuel weight in kg")]
    public double ZeroFuelWeightKg
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.ZeroFuelWeight;
        }
    }

    [PropertyMeta("aircraft.weight.gross", "Aircraft gross weight", "kg")]
    public double GrossWeight
    {
        get
        {
            return ((GrossWeightGetter)Module1.Invoke(466))(this);
        }
    }

    [PropertyMeta("aircraft.weight.grossMax", "Maximum aircraft gross weight", "kg")]
    public double MaxGrossWeight
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // The maximum gross weight of 79015 kg and the maximum zero fuel weight of 62731 kg
            // differ by 16284 kg.
            return 79015.0;
        }
    }

    [PropertyMeta("aircraft.weight.zfw", "Zero fuel weight", "kg")]
    public double ZeroFuelWeight
    {
        get
        {
            return ((RollProvider)Module1.Invoke(467))(this);
        }
    }

    [PropertyMeta("aircraft.weight.zfwMax", "Maximum zero fuel weight", "kg")]
    public double MaxZeroFuelWeight
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return 62731.0;
        }
    }

    [PropertyMeta("aircraft.weight.empty", "Empty weight", "kg")]
    public double EmptyWeight
    {
        get
        {
            // Empty weight is a delegate result, unlike the maximum weights, which are constants.
            return ((EmptyWeightGetter)Module1.Invoke(468))(this);
        }
    }

    /// <summary>
    /// Overrides the base controller member and returns a BeldaLor.Weight.
    /// </summary>
    public override BeldaLor.Weight Mode()
    {
        // The result is built by the delegate at index 469 from this instance, and this method
        // caches nothing between calls.
        return ((CreateSnapshotHandler)Module1.Invoke(469))(this);
    }

    /// <summary>
    /// Static factory: the AcarsClient goes unchanged to the delegate at index 470, which returns
    /// the Aircraft, and no null check is made on client here.
    /// </summary>
    public static Aircraft Create(AcarsClient client)
    {
        return ((CreateFromSource)Module1.Invoke(470))(client);
    }
}
