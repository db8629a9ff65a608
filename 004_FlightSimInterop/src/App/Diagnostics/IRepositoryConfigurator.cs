/*
 * Configures a DeviceEventArgs repository by name and returns a NamedNode.
 */
using System.Data.SqlClient;


namespace App.Diagnostics {
internal interface IRepositoryConfigurator {
NamedNode Configure(DeviceEventArgs repository,string name); }}
