/*
 * Extension methods that pass a delegate to a UI-thread invocation routine, one for WinForms
 * controls and one for any ISynchronizeInvoke target. Each looks up its routine in Module1.Invoke
 * by a fixed number, casts it to the matching private delegate type and calls it, and lets any
 * exception pass up unchanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Dispatch
{
	internal static class ControlExtensions
	{
		public static void InvokeOnUi(this Control control, MethodInvoker method)
		{
			try
			{
				((ControlInvokeHandler)Module1.Invoke.Invoke(3465)).Invoke(control, method);
			}
			catch
			{
				throw;
			}
		}

		public static void InvokeOnUi(this ISynchronizeInvoke target, Delegate method, object[] args)
		{
			try
			{
				((SynchronizeInvokeHandler)Module1.Invoke.Invoke(3466)).Invoke(target, method, args);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The private delegate types fix the signatures the looked-up routines must have; a
		/// routine of another type makes the cast throw InvalidCastException.
		/// </summary>
		private delegate void ControlInvokeHandler(Control control, MethodInvoker method);

		private delegate void SynchronizeInvokeHandler(ISynchronizeInvoke target, Delegate method, object[] args);
	}
}
