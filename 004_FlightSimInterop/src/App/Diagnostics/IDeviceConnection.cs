/*
 * Initializes, sends commands to, resets and reports on a device link; flag and force default to
 * false.
 */
using System.Windows.Forms;


namespace App.Diagnostics {
internal interface IDeviceConnection {
void Initialize();
void Send(DeviceCommand command,string argument,bool flag =false);
void Reset(bool force =false);
bool IsConnected{ get; }
int StatusCode{ get; } }}
