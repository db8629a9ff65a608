using System.Collections.Generic;
using System.Xml.Linq;
using static Module1;


namespace AlteLin
{
	public partial class _aMK2TNUtHBgIPLyAnaRmWsetKek : HardwareRegistry
	{
		/// <summary>
		/// Each factory resolves its delegate at call time from Invoke by a fixed integer slot,
		/// then calls it; a cast to the wrong delegate type throws InvalidCastException here.
		/// </summary>
		static Handler CreateLoader()
		{
			try
			{
				return ((LoaderHandle)Invoke.Invoke(3237)).Invoke();
			}
			catch
			{
				// The bare rethrow keeps the original stack trace; the catch adds no handling, so
				// every failure reaches the caller unchanged.
				throw;
			}
		}

		static Handler CreateResolver()
		{
			try
			{
				return ((ProvideSegmentThird)Invoke.Invoke(3238)).Invoke();
			}
			catch
			{
				throw;
			}
		}

		static Formatter CreateFormatter()
		{
			try
			{
				return ((FormatterHandle)Invoke.Invoke(3239)).Invoke();
			}
			catch
			{
				throw;
			}
		}

		static Handler CreateValidator()
		{
			try
			{
				return ((ProvideSegmentFourth)Invoke.Invoke(3240)).Invoke();
			}
			catch
			{
				throw;
			}
		}

		static Handler CreateMapper()
		{
			try
			{
				return ((MapperHandle)Invoke.Invoke(3241)).Invoke();
			}
			catch
			{
				throw;
			}
		}

		static Handler CreateReader()
		{
			try
			{
				return ((ProvideSegmentSixth)Invoke.Invoke(3242)).Invoke();
			}
			catch
			{
				throw;
			}
		}

		static Handler CreateWriter()
		{
			try
			{
				return ((ProvideSegmentSeventh)Invoke.Invoke(3243)).Invoke();
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Forwards the value set, the inputs and the output target unchanged to the slot's
		/// delegate and returns its string result.
		/// </summary>
		internal static string ApplyTransform(Dictionary<string, string> values, Dictionary<string, string> inputs, _6FxcyAcJ7V1caShiZAUYfw7fYE9 output)
		{
			try
			{
				return ((ResolveWithContext)Invoke.Invoke(3244)).Invoke(values, inputs, output);
			}
			catch
			{
				throw;
			}
		}

		static XElement CreateElement(string xName, params XObject[] content)
		{
			try
			{
				return ((CreateElementWithContent)Invoke.Invoke(3245)).Invoke(xName, content);
			}
			catch
			{
				throw;
			}
		}

		static XElement CreateRootElement()
		{
			try
			{
				return ((CreateEmptyElement)Invoke.Invoke(3246)).Invoke();
			}
			catch
			{
				throw;
			}
		}

		static XElement CreateNamedElement(string xName, Handler handler)
		{
			try
			{
				return ((CreateNamedElement2)Invoke.Invoke(3247)).Invoke(xName, handler);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// NoInlining keeps this constructor as its own frame in stack traces and reflection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public _aMK2TNUtHBgIPLyAnaRmWsetKek()
		{
		}
	}
}
