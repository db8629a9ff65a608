/*
 * Contracts that turn a GlobalEntityId into a name and log a message at a TraceLevel with an
 * optional exception.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Security.Permissions;
using System.Dynamic;

namespace App.Pipeline
{
	internal interface IEntityNameResolver
	{
		string ResolveName(BeldaLor.GlobalEntityId entityId);
	}

	internal interface ILogger
	{
		void Write(TraceLevel traceLevel, string message, Exception ex);
	}
}
