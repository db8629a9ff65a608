/*
 * Holds one Type-to-object dictionary per thread.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Text;
using System.Numerics;
using System.Collections.Generic;

namespace App.Pipeline
{
	internal static class ThreadTypeStore
	{
		/// <summary>
		/// Because the field is ThreadStatic, each thread sees its own copy. That copy starts as
		/// null on every thread, so it must be created on each thread before it is used.
		/// </summary>
		[ThreadStatic]
		internal static Dictionary<Type, object> TypeValues;
	}
}
