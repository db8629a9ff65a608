/*
 * A host keyed by short tokens: it reports a token's state, schedules a continuation with its
 * state and flags, and releases the token.
 */
using System;
using Dispatch;

namespace AircraftSystems
{
	internal interface IChannelHost
	{																			TaskState
	GetChannel(
			short								token);							void
	Dispatch(
			Action<object>						continuation, 
			object								state, 
			short								token, 
			ExecutionFlags						flags);							void
	Release(
			short								token);								}

	/// <summary>
	/// Generic variant in which Release returns a covariant T0 instead of void.
	/// </summary>
	internal interface IChannelHost<out T0>
	{																			TaskState
	GetChannel(
			short								token);							void
	Dispatch(
			Action<object>						continuation, 
			object								state, 
			short								token, 
			ExecutionFlags						flags);							T0
	Release(
			short								token);								}
}
