using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace App.Sequences
{
	/// <summary>
	///   A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	[DebuggerNonUserCode]
	internal class ImageResources
	{
		private static ResourceManager resourceManager;

		private static CultureInfo resourceCulture;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ImageResources()
		{
		}

		private delegate ResourceManager ResourceManagerProvider();

		/// <summary>
		///   Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				try
				{
					return ((ResourceManagerProvider)Module1.Invoke.Invoke(858))();
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		///   Overrides the current thread's CurrentUICulture property for all
		///   resource lookups using this strongly typed resource class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return resourceCulture;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				resourceCulture = value;
			}
		}

		private delegate Bitmap BitmapProvider1();

		internal static Bitmap PrimaryBitmap
		{
			get
			{
				try
				{
					return ((BitmapProvider1)Module1.Invoke.Invoke(859))();
				}
				catch
				{
					throw;
				}
			}
		}

		private delegate Bitmap BitmapProvider2();

		internal static Bitmap SecondaryBitmap
		{
			get
			{
				try
				{
					return ((BitmapProvider2)Module1.Invoke.Invoke(860))();
				}
				catch
				{
					throw;
				}
			}
		}

		private delegate Bitmap BitmapProvider3();

		internal static Bitmap TertiaryBitmap
		{
			get
			{
				try
				{
					return ((BitmapProvider3)Module1.Invoke.Invoke(861))();
				}
				catch
				{
					throw;
				}
			}
		}

		private delegate Bitmap BitmapProvider4();

		internal static Bitmap QuaternaryBitmap
		{
			get
			{
				try
				{
					return ((BitmapProvider4)Module1.Invoke.Invoke(862))();
				}
				catch
				{
					throw;
				}
			}
		}
	}
}
