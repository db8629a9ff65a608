/*
 * Models one overhead door. Each door publishes its sign state to a remote variable and passes
 * that state to the aircraft adapter as a door position. It raises or clears a door alarm once the
 * state has differed from, or settled on, the requested state for longer than AlertDelayMs.
 * DoorGroup calls Evaluate, Lock and Unlock on each instance, in that order, on every update.
 * GetIndicatorState picks the indicator colour; it is given to the annunciator at construction and
 * to Alarm.Activate.
 */
using ZenreVio;
using CyvoTor;
using ObdeTro;
using System;
using System.Windows.Forms;

namespace AircraftSystems
{
    class DoorEntity : AircraftSystem
    {
        internal string Name;
        AircraftAdapter adapter;
        bool isMonitored;
        GlobalEntityEnum entity;
        DateTime stateChangedAt;
        /// <summary>
        /// The OFF-request timer counts from closedAt, and the matched-state timer counts from
        /// stateChangedAt; both are DateTime.MinValue until first assigned.
        /// </summary>
        DateTime closedAt;

        bool isOpen;

        public bool IsOpen { get => isOpen; internal set => isOpen = value; }

        /// <summary>
        /// Public way to set the open flag, since the IsOpen setter is internal.
        /// </summary>
        public void SetOpen(bool v)
        {
            IsOpen = v;
        }

        public DoorEntity(AircraftAdapter doorAdapter, string doorName, GlobalEntityEnum doorEntity, bool monitored, bool leftSide, string location)
        {
            adapter = doorAdapter; Name = doorName; DisplayName = doorName; isMonitored = monitored; IsOpen = false; entity = doorEntity;

            // The annunciator is powered from entry 7 of the airframe's PowerSources and asks
            // GetIndicatorState for its colour on demand.
            new Annunciator($"Door {doorName}", doorName, EntityLookup.Get(doorEntity), ControlGroup.Overhead, doorAdapter.Airframe.PowerSources[7], new Annunciator.IndicatorStateSource(GetIndicatorState), (AtcStateSnapshot)WarningGroups.Get(ZenreVio.warningGroupEnum.DOORS));

            // leftSide selects the group label, "Doors left" or "Doors right"; location is passed
            // through unchanged.
            AddAlarmMessage(new AlarmMessage($"{doorName} door", null, new AlarmCodeSet(new short[] { 0x34 }), "The door may not have been properly locked. Crew should check door status.", $"Doors {(leftSide ? "left" : "right")}", location));
        }

        public override void Evaluate()
        {
            // Sends State as its numeric enum value to the remote variable keyed by this door's
            // entity.
            Remote.SetVariableValue(entity, (uint)State);
        }

        public void Lock()
        {
            // Each overhead door entity maps to one DoorData position, set when State is ON; an
            // entity not listed leaves the door data untouched.
            switch (entity)
            {
                case GlobalEntityEnum.I_OH_DOOR_EQUIP:
                    SetDoorPosition(AircraftAdapter.DoorData.DoorPosition.EQUIPMENT, State == SignState.ON);
                    break;
                case GlobalEntityEnum.I_OH_DOOR_FWD_ENTRY:
                    SetDoorPosition(AircraftAdapter.DoorData.DoorPosition.FWDENTRY, State == SignState.ON);
                    break;
                case GlobalEntityEnum.I_OH_DOOR_LEFT_FWD_OVERWING:
                    SetDoorPosition(AircraftAdapter.DoorData.DoorPosition.OVERWINGFWDL, State == SignState.ON);
                    break;
                case GlobalEntityEnum.I_OH_DOOR_LEFT_AFT_OVERWING:
                    SetDoorPosition(AircraftAdapter.DoorData.DoorPosition.OVERWINGAFTL, State == SignState.ON);
                    break;
                case GlobalEntityEnum.I_OH_DOOR_AFT_ENTRY:
                    SetDoorPosition(AircraftAdapter.DoorData.DoorPosition.AFTENTRY, State == SignState.ON);
                    break;
                case GlobalEntityEnum.I_OH_DOOR_FWD_SERVICE:
                    SetDoorPosition(AircraftAdapter.DoorData.DoorPosition.FWDSERVICE, State == SignState.ON);
                    break;
                case GlobalEntityEnum.I_OH_DOOR_RIGHT_FWD_OVERWING:
                    SetDoorPosition(AircraftAdapter.DoorData.DoorPosition.OVERWINGFWDR, State == SignState.ON);
                    break;
                case GlobalEntityEnum.I_OH_DOOR_RIGHT_AFT_OVERWING:
                    SetDoorPosition(AircraftAdapter.DoorData.DoorPosition.OVERWINGAFTR, State == SignState.ON);
                    break;
                case GlobalEntityEnum.I_OH_DOOR_AFT_SERVICE:
                    SetDoorPosition(AircraftAdapter.DoorData.DoorPosition.AFTSERVICE, State == SignState.ON);
                    break;
                case GlobalEntityEnum.I_OH_DOOR_FWD_CARGO:
                    SetDoorPosition(AircraftAdapter.DoorData.DoorPosition.FWDCARGO, State == SignState.ON);
                    break;
                case GlobalEntityEnum.I_OH_DOOR_AFT_CARGO:
                    SetDoorPosition(AircraftAdapter.DoorData.DoorPosition.AFTCARGO, State == SignState.ON);
                    break;
                case GlobalEntityEnum.I_OH_DOOR_AIRSTAIRS:
                    SetDoorPosition(AircraftAdapter.DoorData.DoorPosition.AIRSTAIRS, State == SignState.ON);
                    break;

            }
        }

        public void Unlock()
        {
            // closedAt is refreshed on every call except while an OFF request is still unmet, so
            // during that gap it stays at the moment the mismatch began.
            if (RequestedState != SignState.OFF || State == RequestedState) closedAt = DateTime.UtcNow;
            if (RequestedState == SignState.TRANSITIONING)
            {
                // A transitioning request clears any active alarm on every call.
                Alarm.Clear(adapter);
            }
            else if (RequestedState == SignState.OFF)
            {
                if (State != RequestedState)
                {
                    // Example: if the mismatch began 3000 ms ago and AlertDelayMs is 2000, dur is
                    // 3000, so the alarm activates; the IsActive check prevents activating it
                    // again on later calls.
                    int dur = (int)DateTime.UtcNow.Subtract(closedAt).TotalMilliseconds;
                    if (AlertDelayMs < dur && !Alarm.IsActive(adapter))
                    {
                        Alarm.Activate(adapter, GetIndicatorState);
                    }
                }
            }
            else
            {
                if (State != RequestedState)
                {
                    // Any mismatch restarts this timer, so the alarm below needs the state to stay
                    // matched for AlertDelayMs after the last mismatch.
                    stateChangedAt = DateTime.UtcNow;
                }
                else if (AlertDelayMs < (int)DateTime.UtcNow.Subtract(stateChangedAt).TotalMilliseconds
                    && !Alarm.IsActive(adapter))
                {
                    Alarm.Activate(adapter, GetIndicatorState);
                }
            }
        }

        IndicatorState GetIndicatorState()
        {
            // Airstairs and both cargo doors show blank until the adapter's door data has been
            // calculated.
            if ((entity == GlobalEntityEnum.I_OH_DOOR_AIRSTAIRS || entity == GlobalEntityEnum.I_OH_DOOR_AFT_CARGO || entity == GlobalEntityEnum.I_OH_DOOR_FWD_CARGO)
                && !adapter.DoorData.isCalculated())
            {
                return IndicatorState.BLANK;
            }

            // Cargo doors skip the readiness check and fall through to NONE once calculated. Every
            // other door, airstairs included, shows caution while readiness is below 100.
            if ((entity != GlobalEntityEnum.I_OH_DOOR_AFT_CARGO
                 && entity != GlobalEntityEnum.I_OH_DOOR_FWD_CARGO)
                    && adapter.GetReadiness() < 100)
            {
                return IndicatorState.CAUTION;
            }

            return IndicatorState.NONE;
        }
    }
}
