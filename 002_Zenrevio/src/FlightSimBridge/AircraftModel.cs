/*
 * Exposes an aircraft's fuel, cargo, passenger, weight and timer values as properties, each tagged
 * with a ZentenorRegistry key and label, some with a "kg" unit. Fixed limits such as tank, cargo,
 * zone and weight capacities are literal constants in their getters. Most other members do no work
 * here: each fetches a delegate from Module1.Invoke by its own integer index, casts it to a
 * member-specific delegate type and calls it with this and its arguments, so their results come
 * from those delegates. Several properties simply read another property, so two registry keys can
 * report one value.
 */
using System;



using System.Runtime.CompilerServices;



namespace FlightSimBridge
{
  internal partial class AircraftModel : ModelBase<IAircraftState>, IAircraftState2
  {
    /// <summary>
    /// Each timer getter reads its value through a delegate looked up by a distinct index; the cast
    /// throws if the lookup yields a delegate of a different type.
    /// </summary>
    [ZentenorRegistry("system.timers.internal.total", "Total")]
    public double TimersTotal => ((TimersTotalGetter)Module1.Invoke.Invoke(430)).Invoke(this);

    [ZentenorRegistry("system.timers.internal.network", "Network")]
    public double TimersNetwork => ((TimersNetworkGetter)Module1.Invoke.Invoke(431)).Invoke(this);

    [ZentenorRegistry("system.timers.internal.asyncFast", "Async fast")]
    public double TimersAsyncFast => ((TimersAsyncFastGetter)Module1.Invoke.Invoke(432)).Invoke(this);

    [ZentenorRegistry("system.timers.internal.asyncSlow", "Async slow")]
    public double TimersAsyncSlow => ((TimersAsyncSlowGetter)Module1.Invoke.Invoke(433)).Invoke(this);

    /// <summary>
    /// The instance and the condition go to the delegate, and its return value is the result.
    /// </summary>
    public bool CheckCondition(SimCondition condition) => ((CheckConditionMethod)Module1.Invoke.Invoke(434)).Invoke(this, condition);

    /// <summary>
    /// NoInlining stops the JIT from inlining this method. ClearFlag and SetFlag write IsFlagSet
    /// directly, with no delegate lookup.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ClearFlag() => IsFlagSet = false;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetFlag()
    {
      IsFlagSet = true;
    }

    /// <summary>
    /// Both booleans are forwarded to the delegate in the same order, after the instance.
    /// </summary>
    public void UpdateStates(bool first, bool second) => ((UpdateStatesMethod)Module1.Invoke.Invoke(435)).Invoke(this, first, second);

    public bool ValidateState(bool value) => ((ValidateStateMethod)Module1.Invoke.Invoke(436)).Invoke(this, value);

    /// <summary>
    /// True exactly when State.IsFlapsExtended() returns true; nothing else is checked here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsReady()
    {
      return State.IsFlapsExtended();
    }

    /// <summary>
    /// The three seat-record methods pass the seat number and record straight to their delegates.
    /// Which seat numbers are accepted is decided there, not in this method.
    /// </summary>
    public void AssignSeatRecord(int seat, SeatRecord record) => ((AssignSeatRecordMethod)Module1.Invoke.Invoke(437)).Invoke(this, seat, record);

    public SeatRecord GetSeatRecord(int seat) => ((GetSeatRecordMethod)Module1.Invoke.Invoke(438)).Invoke(this, seat);

    public void StoreSeatRecord(int seat, SeatRecord record) => ((StoreSeatRecordMethod)Module1.Invoke.Invoke(439)).Invoke(this, seat, record);

    /// <summary>
    /// Each tank amount has separate getter and setter delegates with their own indexes. For
    /// example, FuelLeftAmount reads through 440 and writes through 441, so a set does not touch a
    /// field in this class.
    /// </summary>
    [ZentenorRegistry("aircraft.fuel.left.amount.kg", "Amount of fuel in left tank in KG")]
    public double FuelLeftAmount
    {
      get => ((FuelLeftAmountGetter)Module1.Invoke.Invoke(440)).Invoke(this);
      set => ((FuelLeftAmountSetter)Module1.Invoke.Invoke(441)).Invoke(this, value);
    }

    [ZentenorRegistry("aircraft.fuel.center.amount.kg", "Amount of fuel in center tank in KG")]
    public double FuelCenterAmount
    {
      get => ((FuelCenterAmountGetter)Module1.Invoke.Invoke(442)).Invoke(this);
      set => ((FuelCenterAmountSetter)Module1.Invoke.Invoke(443)).Invoke(this, value);
    }

    [ZentenorRegistry("aircraft.fuel.right.amount.kg", "Amount of fuel in right tank in KG")]
    public double FuelRightAmount
    {
      get => ((FuelRightAmountGetter)Module1.Invoke.Invoke(444)).Invoke(this);
      set => ((FuelRightAmountSetter)Module1.Invoke.Invoke(445)).Invoke(this, value);
    }

    /// <summary>
    /// Read-only, and computed by its delegate rather than by adding the three tank properties
    /// here.
    /// </summary>
    [ZentenorRegistry("aircraft.fuel.total.amount", "Amount of total fuel", "kg")]
    public double FuelTotalAmount => ((FuelTotalAmountGetter)Module1.Invoke.Invoke(446)).Invoke(this);

    /// <summary>
    /// The center tank's 13066 kg and the two wing tanks' 3915 kg each add up to 20896 kg.
    /// </summary>
    [ZentenorRegistry("aircraft.fuel.center.capacity", "Center tank capacity", "kg")]
    public double FuelCenterCapacity
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => 13066.0;
    }

    [ZentenorRegistry("aircraft.fuel.left.capacity", "Left wing tank capacity", "kg")]
    public double FuelLeftCapacity
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => 3915.0;
    }

    [ZentenorRegistry("aircraft.fuel.right.capacity", "Right wing tank capacity", "kg")]
    public double FuelRightCapacity
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => 3915.0;
    }

    /// <summary>
    /// Comes from a delegate; this code does not derive it from the three capacity constants above.
    /// </summary>
    [ZentenorRegistry("aircraft.fuel.total.capacity", "Total fuel capacity", "kg")]
    public double FuelTotalCapacity => ((FuelTotalCapacityGetter)Module1.Invoke.Invoke(447)).Invoke(this);

    [ZentenorRegistry("aircraft.cargo.forward.amount", "Forward cargo amount", "kg")]
    public double CargoForwardAmount
    {
      get => ((CargoForwardAmountGetter)Module1.Invoke.Invoke(448)).Invoke(this);
      set => ((CargoForwardAmountSetter)Module1.Invoke.Invoke(449)).Invoke(this, value);
    }

    [ZentenorRegistry("aircraft.cargo.aft.amount", "Aft cargo amount", "kg")]
    public double CargoAftAmount
    {
      get => ((CargoAftAmountGetter)Module1.Invoke.Invoke(450)).Invoke(this);
      set => ((CargoAftAmountSetter)Module1.Invoke.Invoke(451)).Invoke(this, value);
    }

    /// <summary>
    /// Each cargo hold is fixed at 3000 kg, giving 6000 kg for forward and aft together.
    /// </summary>
    [ZentenorRegistry("aircraft.cargo.forward.capacity", "Forward cargo capacity", "kg")]
    public double CargoForwardCapacity
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => 3000.0;
    }

    [ZentenorRegistry("aircraft.cargo.aft.capacity", "Aft cargo capacity", "kg")]
    public double CargoAftCapacity
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => 3000.0;
    }

    /// <summary>
    /// PassengersZone1 to PassengersZone4 just return PassengerZone1Count to PassengerZone4Count.
    /// As a result, "aircraft.passengers.zone_1" and "aircraft.passengers.zone1.amount" report the
    /// same number.
    /// </summary>
    [ZentenorRegistry("aircraft.passengers.zone_1", "Amount of passengers in zone 1")]
    public int PassengersZone1
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => PassengerZone1Count;
    }

    [ZentenorRegistry("aircraft.passengers.zone_2", "Amount of passengers in zone 2")]
    public int PassengersZone2
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => PassengerZone2Count;
    }

    [ZentenorRegistry("aircraft.passengers.zone_3", "Amount of passengers in zone 3")]
    public int PassengersZone3
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => PassengerZone3Count;
    }

    [ZentenorRegistry("aircraft.passengers.zone_4", "Amount of passengers in zone 4")]
    public int PassengersZone4
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => PassengerZone4Count;
    }

    [ZentenorRegistry("aircraft.passengers.total", "Total amount of passengers")]
    public int PassengersTotal => ((PassengersTotalGetter)Module1.Invoke.Invoke(452)).Invoke(this);

    /// <summary>
    /// Each zone count calls GetPassengerZoneCounts() again and takes one element: index 0 to 3 for
    /// zones 1 to 4. The returned array needs at least four entries, or the read throws
    /// IndexOutOfRangeException. Reading all four zones makes four separate calls.
    /// </summary>
    [ZentenorRegistry("aircraft.passengers.zone1.amount", "Amount of passengers in zone 1")]
    public int PassengerZone1Count
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => GetPassengerZoneCounts()[0];
    }

    [ZentenorRegistry("aircraft.passengers.zone2.amount", "Amount of passengers in zone 2")]
    public int PassengerZone2Count
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => GetPassengerZoneCounts()[1];
    }

    [ZentenorRegistry("aircraft.passengers.zone3.amount", "Amount of passengers in zone 3")]
    public int PassengerZone3Count
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => GetPassengerZoneCounts()[2];
    }

    [ZentenorRegistry("aircraft.passengers.zone4.amount", "Amount of passengers in zone 4")]
    public int PassengerZone4Count
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => GetPassengerZoneCounts()[3];
    }

    /// <summary>
    /// The zone capacities 16 + 42 + 54 + 48 add to 160, which is the seat count given in
    /// SeatOccupation's description.
    /// </summary>
    [ZentenorRegistry("aircraft.passengers.zone1.capacity", "Capacity of passengers in zone 1")]
    public int PassengerZone1Capacity
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => 16;
    }

    [ZentenorRegistry("aircraft.passengers.zone2.capacity", "Capacity of passengers in zone 2")]
    public int PassengerZone2Capacity
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => 42;
    }

    [ZentenorRegistry("aircraft.passengers.zone3.capacity", "Capacity of passengers in zone 3")]
    public int PassengerZone3Capacity
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => 54;
    }

    [ZentenorRegistry("aircraft.passengers.zone4.capacity", "Capacity of passengers in zone 4")]
    public int PassengerZone4Capacity
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => 48;
    }

    /// <summary>
    /// According to the description, the zones sit one after another in the array: indexes 0–15 are
    /// zone 1, 16–57 zone 2, 58–111 zone 3 and 112–159 zone 4. For example, seat 60 is in zone 3,
    /// since 16 + 42 = 58 ≤ 60 &lt; 112.
    /// </summary>
    [ZentenorRegistry("aircraft.passengers.seatOccupation", "Passenger seat occupation: 16 seats first zone + 42 second zone + 54 third zone + 48 forth zone = 160 seats in total (= array length)", Flags = 2)]
    public bool[] SeatOccupation
    {
      // The getter returns SeatOccupationStates directly, while the setter goes through a
      // delegate.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => SeatOccupationStates;
      set => ((SeatOccupationSetter)Module1.Invoke.Invoke(453)).Invoke(this, value);
    }

    /// <summary>
    /// The passenger and crew weights each come from their own delegate.
    /// </summary>
    [ZentenorRegistry("aircraft.passengers.total.weight", "Total weight of all passengers", "kg")]
    public double PassengersTotalWeight => ((PassengersTotalWeightGetter)Module1.Invoke.Invoke(454)).Invoke(this);

    [ZentenorRegistry("aircraft.crew.pilots.weight", "Weight of the pilots", "kg")]
    public double PilotsWeight => ((PilotsWeightGetter)Module1.Invoke.Invoke(455)).Invoke(this);

    [ZentenorRegistry("aircraft.crew.flightAttendants.weight", "Weight of the flight attendants", "kg")]
    public double FlightAttendantsWeight => ((FlightAttendantsWeightGetter)Module1.Invoke.Invoke(456)).Invoke(this);

    /// <summary>
    /// GrossWeightKg and ZeroFuelWeightKg only forward to WeightGross and WeightZfw.
    /// </summary>
    [ZentenorRegistry("aircraft.weight.gross.kg", "Aircraft gross weight in kg")]
    public double GrossWeightKg
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => WeightGross;
    }

    [ZentenorRegistry("aircraft.weight.zfw.kg", "Zero fuel weight in kg")]
    public double ZeroFuelWeightKg
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => WeightZfw;
    }

    [ZentenorRegistry("aircraft.weight.gross", "Aircraft gross weight", "kg")]
    public double WeightGross => ((WeightGrossGetter)Module1.Invoke.Invoke(457)).Invoke(this);

    /// <summary>
    /// These limits are fixed at 79015 kg gross and 62731 kg zero fuel. The computed WeightGross
    /// and WeightZfw are not compared against them in this code.
    /// </summary>
    [ZentenorRegistry("aircraft.weight.grossMax", "Maximum aircraft gross weight", "kg")]
    public double WeightGrossMax
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => 79015.0;
    }

    [ZentenorRegistry("aircraft.weight.zfw", "Zero fuel weight", "kg")]
    public double WeightZfw => ((WeightZfwGetter)Module1.Invoke.Invoke(458)).Invoke(this);

    [ZentenorRegistry("aircraft.weight.zfwMax", "Maximum zero fuel weight", "kg")]
    public double WeightZfwMax
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => 62731.0;
    }

    [ZentenorRegistry("aircraft.weight.empty", "Empty weight", "kg")]
    public double WeightEmpty => ((WeightEmptyGetter)Module1.Invoke.Invoke(459)).Invoke(this);

    /// <summary>
    /// Overrides the base class's GetDefaultSeatRecord and hands the work to a delegate.
    /// </summary>
    public override SeatRecord GetDefaultSeatRecord() => ((GetDefaultSeatRecordOverride)Module1.Invoke.Invoke(460)).Invoke(this);

    /// <summary>
    /// A static factory: its delegate gets only the source, with no instance, and returns the new
    /// AircraftModel.
    /// </summary>
    public static AircraftModel CreateFromSource(SourceState source) => ((CreateFromSourceFactory)Module1.Invoke.Invoke(461)).Invoke(source);
  }
}
