/*
 * Declares small contracts for the bridge: reading a struct-held value, reading and writing
 * configuration entries, converting times to simulation time and validating items. It also
 * declares delegates for enumerating an object's properties and for reporting armed failures.
 */
#pragma warning disable 1591

using System;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Collections.Generic;

using GalveVio;
using GalveVio;
using CyvoTor;
using ProSimRadios;
using ProSimCommand;
using BeldaLor;
using ObdeTro;
using ProSimProvider;
using ProSimModelCommand;

using ProSimInterface;
using ProSimInterface.Data;
using ProSimInterface.Commands;
using ProSimInterface.Config;
using ProSimInterface.Extensions;
using ProSimInterface.Controllers;

using FlightSimInterop;
using System.Management;

namespace FlightSimInterop {
    /// <summary>
    /// TValue is covariant, and TSource must be a struct implementing IValueHolder&lt;TValue&gt;,
    /// so GetValue returns the holder by value as a copy.
    /// </summary>
    internal interface IValueSource<out TValue, TSource> where TSource : struct, IValueHolder<TValue> {
        TSource GetValue();
    }

    internal interface IConfigStore {
        ConfigEntry GetEntry(int index);

        string GetName();

        void SetValue(string key, string value);
    }

    internal interface ITimeConverter {
        SimulationTime ConvertTime(double time);

        SimulationTime ConvertTime(DateTime time);
    }

    internal interface IItemValidator {
        bool Validate(ValidationItem item);
    }

    internal delegate IEnumerable<KeyValuePair<object, object>> PropertyEnumerator(object o);

    internal delegate void FailureArmedHandler(ArmedFailure armedFailure);
}
