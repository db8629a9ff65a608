/*
 * Declares a delegate for calling into a target with arguments given at call time.
 */
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Diagnostics.Tracing;
using System.Dynamic;
using System.Runtime.Versioning;
using System.Security.Permissions;
using System.Runtime.Remoting;
using System.Resources;
namespace App.Sequences
{
    /// <summary>
    /// params packs any number of arguments into one object array.
    /// </summary>
    internal delegate T1 LateBoundInvoker<T0, T1>(T0 target, params object[] args);
}
