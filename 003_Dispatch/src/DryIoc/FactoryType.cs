/*
 * Names the three factory roles, whose values are Service 0, Decorator 1 and Wrapper 2.
 */
using System.Collections.Concurrent;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using ImTools;

namespace DryIoc
{
    internal enum FactoryType { Service, Decorator, Wrapper }
}
