/*
 * Models a circuit breaker device with the two states "Pulled" and "Normal", adding each new
 * instance to a shared static list. When a popup id is given, the constructor also builds an Alarm
 * and a Popup and subscribes OnAlarmRaised to an alarm event, so raising the alarm feeds back into
 * the breaker.
 */
using BeldaLor;
using System.Collections.Generic;

namespace FlightSimInterop
{
    internal partial class CircuitBreaker2 : ElectricalDevice
    {
        public CircuitBreaker2(string name, GlobalEntityId entityId, int number, string designation, bool enabled, GlobalEntityId popupId, GlobalEntityId alarmId) : base(name, entityId, Categories._Fghb3SqAgIsvmiSoBaE4QLgFVqE, 1, new string[]
        {
        "Pulled",
        "Normal"
        })
        {
            this.Enabled = enabled;
            this.Number = number;
            this.Designation = designation;
            // Alarm and CbPopup are created only here, so without a popup id both stay null and
            // alarmId is ignored.
            if (popupId != null)
            {
                string[] parts = designation.Split(new char[]
                {
                ' '
                });
                // "P1 A4" gives panel "P1" and label "A4", and "MAIN" gives panel "CB" and label
                // "MAIN"; words after the second are dropped.
                string panel = (parts.Length != 1) ? parts[0] : "CB";
                string label = (parts.Length != 1) ? parts[1] : designation;
                this.Alarm = new Alarm("CB " + name, alarmId, new EntityCode(new short[] { 31, 10 }), "CB " + name + " popped", panel, label, new AlarmAction[0])
                {
                    _9HyqyDkL4RzYpCCKErCde3ER5Bb = panel,
                    _incawoToUgHYeiWokJ6l00YhlQS = label
                };
                this.CbPopup = new Popup(name + " cb popup", Categories._Fghb3SqAgIsvmiSoBaE4QLgFVqE, popupId, new Popup._l74wWuKBUPJwpB5oNI2HqZVimKo(this.ShouldPop));
                this.Alarm._C2I4FmvaI649dtVDYWAkADOPTy8 += new Alarm._7aF6Hjpp1T1O4dFyoX9u5iXxohH(this.OnAlarmRaised);
            }
            CircuitBreaker2.Instances.Add(this);
        }

        public bool IsOk
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // True only when this call returns zero.
                return this._XgkfhoQXrJuRrFwIVeN0wIT8fjf() == 0;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override PanelControlType GetCategory()
        {
            return PanelControlType.CircuitBreakers;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnAlarmRaised()
        {
            // Reached only for breakers built with a popup id, since only they subscribe.
            this._mMQZyy1cSwrb7GZJbZHjaFNkujj(1);
        }

        /// <summary>
        /// The constructor adds every breaker here, with or without an alarm.
        /// </summary>
        public static List<CircuitBreaker2> Instances = new List<CircuitBreaker2>();

        public int Number;

        public bool Enabled;

        public string Designation;

        public Popup CbPopup;

        public Alarm Alarm;
    }
}
