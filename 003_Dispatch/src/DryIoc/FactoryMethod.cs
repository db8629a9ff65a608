/*
 * Declares the container's delegate types: a factory builds an object from an IResolverContext,
 * and each selector maps a Request to a factory method, a parameter mapping, or property and field
 * infos.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using ImTools;

namespace DryIoc
{
    internal delegate object FactoryDelegate(IResolverContext r);

    internal delegate FactoryMethod FactoryMethodSelector(Request request);

    internal delegate Func<ParameterInfo, ParameterServiceInfo> ParameterSelector(Request request);

    internal delegate IEnumerable<PropertyOrFieldServiceInfo> PropertiesAndFieldsSelector(Request request);
}
