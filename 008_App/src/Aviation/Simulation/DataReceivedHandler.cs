/*
 * Delegate for handling a ReceivedPacket together with an unsigned size argument.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Aviation.Simulation
{
	internal delegate void DataReceivedHandler(ReceivedPacket pData, uint cbData);
}
