/*
 * Declares an empty internal class that has no members yet.
 */
using System.Collections.Concurrent;
using System.Numerics;
using System.Timers;
using System.Windows.Forms;

namespace App.Serialization
{
	internal class InvokeBridge
	{
	}
}
