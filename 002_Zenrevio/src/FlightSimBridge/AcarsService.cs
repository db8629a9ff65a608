/*
 * Connects the ACARS entity of an aircraft model to the data layer. The constructor copies
 * network, logon, flight and route settings from a SourceState into AcarsConfig, then subscribes
 * handlers to the base class's load, value, label, data and request events. Value lookups and
 * outgoing messages are passed to DataManager.Current.
 */
using ObdeTro;
using System;
using System.Collections.Generic;

namespace FlightSimBridge
{
    partial class AcarsService : AcarsServiceBase
    {
        private readonly AcarsAlert commErrorAlert = new AcarsAlert("ACARS COMM ERROR", true);
        internal AcarsService(SourceState ai,AircraftModel aj) : base(aj, EntityIds.Acars)
        {
            AcarsConfig.Network = ai.Network;
            AcarsConfig.LogonCode = ai.LogonCode;
            AcarsConfig.FlightNumber = ai.FlightNumber;
            AcarsConfig.Origin = ai.Origin;
            AcarsConfig.Destination = ai.Destination;
            LoadStarted += new Action(StartACARSLoad);
            LoadFailed += new Action(ShowCommError);
            ValuesReceived += new Action<int, Dictionary<string, string>>(FillValues);
            LabelChanged += new Action<string>(UpdateLabel);
            DataChanged += new Action(TheDataChanged);
            RequestReceived += new Action<string, string, ConditionDelegate>(HandleRequest);
        }

        /// <summary>
        /// Reads from whichever DataManager is current at call time, not one captured when the
        /// service was built.
        /// </summary>
        public override string LookupValue(string key)
        {
            return DataManager.Current.GetItemValue(key);
        }

        public override void SendMessage(string message)
        {
            DataManager.Current.Send(message);
        }
    }
}
