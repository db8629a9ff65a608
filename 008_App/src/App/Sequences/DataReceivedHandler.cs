using Microsoft.FlightSimulator.SimConnect;
namespace App.Sequences;
/// <summary>
/// cbData gives the size of the received data in bytes.
/// </summary>
internal delegate void DataReceivedHandler(CommandArgs pData, uint cbData);
