/*
 * Tracks a power source through a numeric State read from indicators or engine values, and derives
 * its Available, Active and Energized flags from it in OnRender. OnClose sets LowVoltage for the
 * bus chosen by the model, using the AC voltage to decide whether four of the buses count as low
 * outright. Evaluate refreshes State for engine sources, asks Source for a new Reading and turns
 * it into the state flag. It then reruns OnRender while keeping the engine-derived State.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using AlteLin;
using IndicatorKey = global::INamedEntity;

namespace Electrical
{
    public partial class PowerComponent : ComponentGroup
    {

        public double Reading;
        private double _state;
        public double State{[MethodImpl(MethodImplOptions.NoInlining)]get{return _state;}[MethodImpl(MethodImplOptions.NoInlining)]private set{_state=value;}}
        private double _indicatorValue;
        public bool? RequiredAuto;
        public SourceKind Source;
        private int _indicatorIndex;
        private Element _owner;
        private IndicatorLamp _lamp;
        private bool _available;
        public bool Available{[MethodImpl(MethodImplOptions.NoInlining)]get{return _available;}[MethodImpl(MethodImplOptions.NoInlining)]set{_available=value;}}
        private bool _active;
        public bool Active{[MethodImpl(MethodImplOptions.NoInlining)]get{return _active;}[MethodImpl(MethodImplOptions.NoInlining)]private set{_active=value;}}
        public PowerComponent(string name, IndicatorKey input, Element owner, int indicatorIndex, params Element[][] feeds) : this(name, input, null, null, owner, null, null, null, false, indicatorIndex, null, null, feeds) { }
        public PowerComponent(string name, IndicatorKey input, BeldaLor.GlobalEntityId failureEntity, CyvoTor.ATA failureAta, Element owner, int indicatorIndex, string failureTitle, string failureSide, params Element[][] feeds) : this(name, input, failureEntity, failureAta, owner, null, null, null, false, indicatorIndex, failureTitle, failureSide, feeds) { }

        public override void OnRender()
        {
            // A negative indicator index skips the indicator and only zeroes State, leaving
            // Available, Active and Energized as they were.
            if(_indicatorIndex>=0)
            {
                CyvoTor.IndicatorReading state = Module1.GetIndicatorState(_indicatorIndex);
                State=state.Value;
                // A null RequiredAuto accepts either auto setting; otherwise the indicator's Auto
                // must match it.
                Available=state.IsAvail && state.Value>0 && (RequiredAuto==null || RequiredAuto==state.Auto);
                // Example: State 0.5 gives Active true but Energized false, since energizing needs
                // more than 0.6.
                Active=State>0 || _available;
                Energized=State>0.6;
                return;
            }
            State=0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetOwner(Element owner)
        {
            _owner = owner;
        }

        public override void OnClose()
        {
            bool voltIndicatorPotableBus=false;
            bool voltIndicatorACBus=false;
            bool voltIndicatorEssBus=false;
            bool voltIndicatorEssAcBus=false;

            // Below 110 AC volts the four bus flags are all low without reading their channels.
            // Otherwise each channel reading below 18 marks its bus low.
            if(BeldaLor.ZenrevioModel.GetAcVoltage() < 110)
            {
                voltIndicatorPotableBus=true;
                voltIndicatorACBus=true;
                voltIndicatorEssBus=true;
                voltIndicatorEssAcBus=true;
            }
            else
            {
                voltIndicatorPotableBus=Module1.Invoke.ReadValue(15387) < 18d;
                voltIndicatorACBus=Module1.Invoke.ReadValue(15388) < 18d;
                voltIndicatorEssBus=Module1.Invoke.ReadValue(15389) < 18d;
                voltIndicatorEssAcBus=Module1.Invoke.ReadValue(15390) < 18d;
            }
            switch((int)BeldaLor.ZenrevioModel.GetBusIndex())
            {
                case 0: LowVoltage = Module1.Invoke.ReadValue(15382) < 18d; break;
                case 1: LowVoltage = Module1.Invoke.ReadValue(15383) < 18d; break;
                case 2: LowVoltage = voltIndicatorPotableBus; break;
                case 3: LowVoltage = voltIndicatorACBus; break;
                case 4: LowVoltage = voltIndicatorEssBus; break;
                case 5: LowVoltage = voltIndicatorEssAcBus; break;
                case 6: LowVoltage = Module1.Invoke.ReadValue(15391) < 18d; break;
                case 7: LowVoltage = Module1.Invoke.ReadValue(15392) < 18d; break;
                case 8: LowVoltage = Module1.Invoke.ReadValue(15393) < 18d; break;
                case 9: LowVoltage = Module1.Invoke.ReadValue(15394) < 18d; break;
                // Bus index 10 is low only when the AC voltage is below 110 and State is exactly 0
                // or 0.1; unlisted indexes are never low.
                case 10: LowVoltage = BeldaLor.ZenrevioModel.GetAcVoltage() < 110 && (State == 0 || State == 0.1); break;
                default: LowVoltage = false; break;
            }
            OnRender();
        }

        public bool IsFull
        {
            get
            {
                return State==1.0;
            }
        }
        public bool HasAcPower
        {
            get
            {
               return BeldaLor.ZenrevioModel.GetAcVoltage() > 110;
            }
        }
        public override bool IsOn{[MethodImpl(MethodImplOptions.NoInlining)]get{return State>0;}}
        public bool IsFullyOn{[MethodImpl(MethodImplOptions.NoInlining)]get{return State==1;}}
        public bool IsOff{[MethodImpl(MethodImplOptions.NoInlining)]get{return State==0;}}
        /// <summary>
        /// Returns state unchanged when Source.Evaluate fails, apart from the State updates above.
        /// </summary>
        public virtual bool Evaluate(ref bool state)
        {
            if(Source.IsEngine)
            {
                // For engine sources, modes 0 and 1 read State directly; other modes compare the
                // selected engine's text against four reads.
                switch(BeldaLor.ZenrevioModel.InternalValue10ForLatEICASDisplayFmgcChanges)
                {
                    case 0: State=Module1.Invoke.ReadValue(15379);break;
                        case 1: State=Module1.Invoke.ReadValue(15380);break;
                        default:
                    // Picks the first registered engine with the active model id whose AC
                    // requirement is met and whose mode selector reports it selected.
                    var selected=EngineRegistry.Engines.FirstOrDefault(engine =>engine.Source.Model.Id == BeldaLor.ZenrevioModel.ActiveEngineId && (!engine.RequiresAcPower || BeldaLor.ZenrevioModel.GetAcVoltage() > 110) && new CyvoTor.ES_PSD(BeldaLor.ZenrevioModel.InternalValue10ForLatEICASDisplayFmgcChanges).IsSelected())?.ToString();
                        // Result: 1 when the text matches reads 15402, 15403 and 15404. It is 2.1
                        // when it matches the first two and 15405 but not 15404, and 0 when it
                        // matches the first two only. It is 4.3 when only 15402 matches, and 4.2
                        // otherwise, including when no engine is found and selected is null.
                        State = (selected == Module1.Invoke.ReadValue(15402).ToString() ? (selected == Module1.Invoke.ReadValue(15403).ToString() ? (selected == Module1.Invoke.ReadValue(15404).ToString() ? 1 : (selected == Module1.Invoke.ReadValue(15405).ToString() ? 2.1 : 0d)) : 4.3) : 4.2);
                        break;
                }
            }
            if(Source.Evaluate(ref Reading))
            {
                if(Source.IsEngine)
                {
                // Indicator values exist only for indexes 0 and 1; other engines get 0, which is
                // under 50 and so makes state true.
                switch((int)Source.GetIndex())
                {
                    case 0: _indicatorValue=BeldaLor.L_737.Read(BeldaLor.DataRef.IndicatorEEC1L); break;
                        case 1: _indicatorValue=BeldaLor.L_737.Read(BeldaLor.DataRef.IndicatorEEC2L); break;
                        default: _indicatorValue=0; break;
                    }
                }
                // state becomes true when the indicator index equals the EEC-off switch value,
                // Reading lies outside 12 up to below 18, or an engine's indicator value is under
                // 50. For example, Reading 15 on a non-engine source with another index gives
                // false.
                state=((GalberiaEnums1.EiEngEecSwitch.EEC_OFF == (GalberiaEnums1.EiEngEecSwitch)_indicatorIndex || Reading >= 18.0 || Reading < 12.0 || (Source.IsEngine && _indicatorValue < 50.0)) ? true : false);
            }
            // OnRender overwrites State from the indicator, so the engine-derived value is saved
            // and restored afterward; non-engine sources keep the indicator State.
            double engineState=State;
            OnRender();
            if(Source.IsEngine) State=engineState;
            return state;
        }
    }
}
