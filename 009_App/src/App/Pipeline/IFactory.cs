/*
 * Factory that returns a new value-type cursor, T1, which is constrained to ICursor<T0>.
 */
using FlightSimBridge;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Runtime.CompilerServices;

namespace App.Pipeline
{
	internal interface IFactory<out T0, T1>
		where T1 : struct, ICursor<T0>
	{
		T1 Create();
	}
}
