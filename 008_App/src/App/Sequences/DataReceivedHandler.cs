/*
 * Delegate for callbacks given a SimConnect object-data message and a uint cbData.
 */
using Microsoft.FlightSimulator.SimConnect;
namespace App.Sequences;
internal delegate void DataReceivedHandler(SIMCONNECT_RECV_SIMOBJECT_DATA pData, uint cbData);
