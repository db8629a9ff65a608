/*
 * Runs a function of a flight simulator session and two doubles, fetched through Module1.Invoke
 * under the key 653.
 */
using global::System;
using global::System.CodeDom.Compiler;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Configuration;
using global::System.Diagnostics;
using global::System.Drawing;
using global::System.IO;
using global::System.Runtime.InteropServices;
using global::System.Windows.Forms;
using global::System.Xml;
using global::System.Xml.Linq;

internal class DelegateInvoker
{
    private delegate double BinaryFunc(IFlightSimulatorSession session, double left, double right);

    internal static double InvokeBinary(IFlightSimulatorSession session, double left, double right)
    {
        try
        {
            // The object is fetched again on every call and cast to BinaryFunc; an incompatible
            // type raises InvalidCastException.
            return ((BinaryFunc)Module1.Invoke.Invoke(653)).Invoke(session, left, right);
        }
        catch
        {
            // A bare throw rethrows with the original stack trace intact.
            throw;
        }
    }
}
