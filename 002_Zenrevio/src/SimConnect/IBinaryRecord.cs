// The global version's SimConnect callers (DataCallback(pData, cbData), a quit handler's record)
// name the received record IBinaryRecord: it is the managed SimConnect API's SIMCONNECT_RECV.
global using IBinaryRecord = Microsoft.FlightSimulator.SimConnect.SIMCONNECT_RECV;
