/*
 * Provides struct awaitables and awaiters that wrap an IAwaitableSource, together with shared
 * enums, marker attributes, small interfaces and resource-message accessors. An awaitable only
 * stores its source and hands it to a new awaiter. The awaiter's OnCompleted or UnsafeOnCompleted
 * reads the source's Source object and picks one of three routes: a Task<T0> gets its own awaiter,
 * any other non-null object is handed to ContinuationRuntime.As as a TaskCompletionTarget<T0>, and
 * a null source falls back to IAwaitableSource.CompletedTask. ContextAwaiter supplies the shared
 * continuationCallback delegate for the TaskCompletionTarget route, so the continuation itself is
 * passed along as that callback's state.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Annotations
{
	[StructLayout(LayoutKind.Auto)]
	[HiddenFromDebugger]
	internal partial struct ValueAwaitable
	{
		[StructLayout(LayoutKind.Auto)]
		[HiddenFromDebugger]
		public partial struct ValueAwaiter2 : ICriticalNotifyCompletion, INotifyCompletion
		{
			/// <summary>
			/// Source that the awaiter is built on; GetAwaiter2 copies it from the enclosing
			/// ValueAwaitable.
			/// </summary>
			private readonly IAwaitableSource _source;

			public bool IsCompleted
			{
				[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
				get;
			}

			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
			internal ValueAwaiter2(IAwaitableSource c)
			{
				// Assigning default first clears every field, including the IsCompleted backing
				// field, before _source is set.
				this = default(ValueAwaiter2);
				_source = c;
			}
		}

		private readonly IAwaitableSource _source;

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
		internal ValueAwaitable(IAwaitableSource b)
		{
			// Resets every field so the constructor leaves none unassigned; only _source then gets
			// a value.
			this = default(ValueAwaitable);
			_source = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
		public ValueAwaiter2 GetAwaiter2()
		{
			return new ValueAwaiter2(_source);
		}
	}

	[StructLayout(LayoutKind.Auto)]
	[HiddenFromDebugger]
	internal struct ValueAwaitable<T0>
	{
		[StructLayout(LayoutKind.Auto)]
		[HiddenFromDebugger]
		public struct ValueAwaiter : ICriticalNotifyCompletion, INotifyCompletion
		{
			/// <summary>
			/// Same source instance that ValueAwaitable&lt;T0&gt; held when GetAwaiter2 built this
			/// awaiter.
			/// </summary>
			private readonly IAwaitableSource<T0> _source;

			public bool IsCompleted
			{
				[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
				get;
			}

			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
			internal ValueAwaiter(IAwaitableSource<T0> b)
			{
				this = default(ValueAwaiter);
				_source = b;
			}

			/// <summary>
			/// Source is read once into a local, so the type test and the call that follows both
			/// see the same object.
			/// </summary>
			public void OnCompleted(Action continuation)
			{
				object source = _source.Source;
				// A plain Task<T0> is awaited directly, and ConfigureAwait passes on the source's
				// choice of whether to resume on the captured context.
				if (source is Task<T0> task)
				{
					task.ConfigureAwait(_source.ContinueOnCapturedContext).GetAwaiter().OnCompleted(continuation);
				}
				else if (source != null)
				{
					// With ContinueOnCapturedContext true the options become FlowExecutionContext
					// | UseSchedulingContext; with false, only FlowExecutionContext. The
					// continuation goes as state to the shared continuationCallback, together with
					// the source's Token.
					ContinuationRuntime.As<TaskCompletionTarget<T0>>(source).OnCompleted(ContextAwaiter.continuationCallback, continuation, _source.Token, ContinuationOptions.FlowExecutionContext | (_source.ContinueOnCapturedContext ? ContinuationOptions.UseSchedulingContext : ContinuationOptions.None));
				}
				else
				{
					// With no source object, the continuation is attached to an already-completed
					// task, so it is scheduled right away instead of being dropped.
					IAwaitableSource.CompletedTask.ConfigureAwait(_source.ContinueOnCapturedContext).GetAwaiter().OnCompleted(continuation);
				}
			}

			/// <summary>
			/// Follows the same three routes as OnCompleted, except on the TaskCompletionTarget
			/// path.
			/// </summary>
			public void UnsafeOnCompleted(Action continuation)
			{
				object source = _source.Source;
				if (source is Task<T0> task)
				{
					task.ConfigureAwait(_source.ContinueOnCapturedContext).GetAwaiter().UnsafeOnCompleted(continuation);
				}
				else if (source != null)
				{
					// Differs from OnCompleted only in leaving out FlowExecutionContext, so the
					// execution context is not passed along to the continuation.
					ContinuationRuntime.As<TaskCompletionTarget<T0>>(source).OnCompleted(ContextAwaiter.continuationCallback, continuation, _source.Token, _source.ContinueOnCapturedContext ? ContinuationOptions.UseSchedulingContext : ContinuationOptions.None);
				}
				else
				{
					IAwaitableSource.CompletedTask.ConfigureAwait(_source.ContinueOnCapturedContext).GetAwaiter().UnsafeOnCompleted(continuation);
				}
			}
		}

		private readonly IAwaitableSource<T0> _source;

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
		internal ValueAwaitable(IAwaitableSource<T0> b)
		{
			this = default(ValueAwaitable<T0>);
			_source = b;
		}

		/// <summary>
		/// Passes the stored source to a new awaiter on each call; the awaitable itself holds no
		/// other state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
		public ValueAwaiter GetAwaiter2()
		{
			return new ValueAwaiter(_source);
		}
	}

	[HiddenFromDebugger]
	internal partial struct ContextAwaiter : ICriticalNotifyCompletion, INotifyCompletion
	{
		[Serializable]
		private sealed partial class ContinuationRunner
		{
			/// <summary>
			/// Single shared instance; continuationCallback binds to it once, so every registration
			/// reuses one delegate.
			/// </summary>
			public static readonly ContinuationRunner Instance = new ContinuationRunner();

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ContinuationRunner()
			{
			}
		}

		/// <summary>
		/// Created once when the type is initialized; both generic awaiters pass it with the
		/// continuation as its state argument.
		/// </summary>
		internal static readonly Action<object> continuationCallback = ContinuationRunner.Instance.RunContinuation;

		private readonly IAwaitableSource _source;

		public bool IsCompleted
		{
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
			get;
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
		internal ContextAwaiter(IAwaitableSource c)
		{
			this = default(ContextAwaiter);
			_source = c;
		}
	}

	/// <summary>
	/// Unlike ValueAwaitable&lt;T0&gt;.ValueAwaiter, this awaiter never reads
	/// ContinueOnCapturedContext: it always asks to resume on the scheduling context.
	/// </summary>
	[HiddenFromDebugger]
	internal struct ContextAwaiter<T0> : ICriticalNotifyCompletion, INotifyCompletion
	{
		private readonly IAwaitableSource<T0> _source;

		public bool IsCompleted
		{
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
			get;
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
		internal ContextAwaiter(IAwaitableSource<T0> b)
		{
			this = default(ContextAwaiter<T0>);
			_source = b;
		}

		public void OnCompleted(Action continuation)
		{
			object source = _source.Source;
			if (source is Task<T0> task)
			{
				// Task.GetAwaiter without ConfigureAwait resumes on the captured context, which
				// matches the UseSchedulingContext used on the other route.
				task.GetAwaiter().OnCompleted(continuation);
				// The early return keeps the Task route from falling through into the source !=
				// null check below.
				return;
			}
			if (source != null)
			{
				// Always passes both UseSchedulingContext and FlowExecutionContext, whatever the
				// source's settings.
				ContinuationRuntime.As<TaskCompletionTarget<T0>>(source).OnCompleted(ContextAwaiter.continuationCallback, continuation, _source.Token, ContinuationOptions.UseSchedulingContext | ContinuationOptions.FlowExecutionContext);
			}
			else
			{
				IAwaitableSource.CompletedTask.GetAwaiter().OnCompleted(continuation);
			}
		}

		/// <summary>
		/// Same routing as OnCompleted, but without flowing the execution context.
		/// </summary>
		public void UnsafeOnCompleted(Action continuation)
		{
			object source = _source.Source;
			if (source is Task<T0> task)
			{
				task.GetAwaiter().UnsafeOnCompleted(continuation);
			}
			else if (source != null)
			{
				ContinuationRuntime.As<TaskCompletionTarget<T0>>(source).OnCompleted(ContextAwaiter.continuationCallback, continuation, _source.Token, ContinuationOptions.UseSchedulingContext);
			}
			else
			{
				IAwaitableSource.CompletedTask.GetAwaiter().UnsafeOnCompleted(continuation);
			}
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	internal class AllTargetsAttribute : Attribute
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AllTargetsAttribute()
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Constructor | AttributeTargets.Method, Inherited = false)]
	internal sealed class CodeMarkerAttribute : Attribute
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CodeMarkerAttribute()
		{
		}
	}

	internal static partial class ResourceStrings
	{
		/// <summary>
		/// Holds the Type exposed by ValueTupleType, taken once when the class is first used.
		/// </summary>
		private static readonly Type valueTupleType = typeof(ValueTupleMarker);

		private static ResourceManager resourceManager;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool UseResourceKeys()
		{
			return false;
		}

		internal static Type ValueTupleType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return valueTupleType;
			}
		}

		/// <summary>
		/// Looks the message up by its fixed key on each read; nothing is cached here.
		/// </summary>
		internal static string ArgumentTypeMismatchMessage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetResourceString("ArgumentException_ValueTupleIncorrectType", null);
			}
		}

		internal static string LastArgumentNotTupleMessage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetResourceString("ArgumentException_ValueTupleLastArgumentNotAValueTuple", null);
			}
		}
	}

	internal interface ITypeMapper
	{
		ITypeConverter MapType(Type type);
	}

	internal enum ReadMode
	{
		Read,
		ReadAsInt32,
		ReadAsInt64,
		ReadAsBytes,
		ReadAsString,
		ReadAsDecimal,
		ReadAsDateTime,
		ReadAsDateTimeOffset,
		ReadAsDouble,
		ReadAsBoolean
	}

	internal enum MeasurementUnit
	{
		RADIANS,
		DEGREES,
		METERS
	}

	internal enum SimulatorVersion
	{
		FSX_SP2,
		FSX_RTM,
		Prepar3Dv1_4,
		Prepar3Dv2_0,
		Prepar3Dv2_1,
		Prepar3Dv2_2,
		Prepar3Dv2_3,
		Prepar3Dv2_4,
		Prepar3Dv2_5,
		Prepar3Dv3_0,
		Prepar3Dv3_1,
		Prepar3Dv3_2,
		Prepar3Dv3_3,
		Prepar3Dv3_4,
		Prepar3Dv4_0,
		Prepar3Dv4_1,
		FSW
	}

	internal enum SwitchState
	{
		OFF,
		ON
	}

	internal enum AtcMessageRoute
	{
		SIMCONNECT_ATC_TEXT_NONE,
		SIMCONNECT_ATC_TEXT_ATC_USER,
		SIMCONNECT_ATC_TEXT_USER_ATC,
		SIMCONNECT_ATC_TEXT_ATC_AI,
		SIMCONNECT_ATC_TEXT_AI_ATC,
		SIMCONNECT_ATC_TEXT_ATIS
	}

	[Flags]
	internal enum AccessKinds
	{
		/// <summary>
		/// 7 is Access | Assign | InstantiatedWithFixedConstructorSignature (1 + 2 + 4), so the
		/// default leaves out InstantiatedNoFixedConstructorSignature (8).
		/// </summary>
		Default = 7,
		Access = 1,
		Assign = 2,
		InstantiatedWithFixedConstructorSignature = 4,
		InstantiatedNoFixedConstructorSignature = 8
	}

	internal enum ReadAheadMode
	{
		Default,
		ReadAhead,
		Ignore
	}

	internal enum SerializationKind
	{
		None,
		Object,
		Array,
		Primitive,
		String,
		Dictionary,
		Dynamic,
		Serializable,
		Linq
	}

	internal interface IFormHost
	{
		/// <summary>
		/// The new() constraint lets the host construct the form itself.
		/// </summary>
		void OpenForm<T0>(string formName) where T0 : Form, new();

		/// <summary>
		/// Takes a factory for forms that have no parameterless constructor, or that need setup
		/// before they are shown.
		/// </summary>
		void OpenForm<T0>(string formName, Func<T0> factory) where T0 : Form;
	}

	internal enum ConversionResult
	{
		None,
		Success,
		Overflow,
		Invalid
	}

	/// <summary>
	/// Each member is a distinct bit, so options combine with |; for example NoWrap | NoClip is
	/// 0x5000.
	/// </summary>
	[Flags]
	internal enum TextFormatFlags
	{
		DirectionRightToLeft = 1,
		DirectionVertical = 2,
		FitBlackBox = 4,
		DisplayFormatControl = 0x20,
		NoFontFallback = 0x400,
		MeasureTrailingSpaces = 0x800,
		NoWrap = 0x1000,
		LineLimit = 0x2000,
		NoClip = 0x4000
	}

	internal static class ProcessorProperties
	{
		internal const string NumberOfLogicalProcessors = "NumberOfLogicalProcessors";

		internal const string NumberOfCores = "NumberOfCores";

		internal const string Name = "Name";

		internal const string MaxClockSpeed = "MaxClockSpeed";
	}

	internal enum SurfaceType
	{
		NONE,
		PARKING,
		RUNWAY
	}

	[Flags]
	internal enum TagOption
	{
		/// <summary>
		/// Zero means no bits are set, so DEFAULT can't be tested as a bit alongside TAGGED.
		/// </summary>
		DEFAULT = 0,
		TAGGED = 1
	}

	internal enum NavaidType
	{
		VOR,
		ADF,
		Locator,
		ILS
	}

	internal enum AircraftModelKind
	{
		Pure,
		FSExtended,
		ProSimExtended
	}

	internal interface IComparerProvider<in T0>
	{
		IComparer<T0> Comparer { get; }
	}

	internal enum ResponseKind
	{
		NO,
		REQUEST,
		YES
	}

	internal enum ClipShape
	{
		None,
		Rectangle,
		Path
	}

	/// <summary>
	/// Pack = 1 with sequential layout places the three uints back to back, 12 bytes with no
	/// padding, in declaration order.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct PackedTriple
	{
		public uint FirstValue;

		public uint SecondValue;

		public uint ThirdValue;
	}

	internal enum IncludeMode
	{
		Include,
		Ignore
	}

	internal enum MergeStrategy
	{
		Concat,
		Union,
		Replace,
		Merge
	}

	internal interface IChangeListener
	{
		void OnChanged(IDrawingContext context);
	}

	/// <summary>
	/// Most builder steps return IAttachmentTarget, the base interface, so a chain can go on from
	/// the result. The Select overloads return IStringConverter instead.
	/// </summary>
	internal interface IChainBuilder : IAttachmentTarget
	{
		IAttachmentTarget WithName(string value);

		IAttachmentTarget WithDescription(string text);

		IAttachmentTarget WithSeparator(string value);

		IAttachmentTarget WithFormat(string value);

		IAttachmentTarget WithUnit(string unit);

		IAttachmentTarget WithValues(string value, string key, string third);

		IAttachmentTarget WithItems(string value, string first, string second, string third);

		IAttachmentTarget Join(string value, string first);

		IStringConverter Select(string value);

		IStringConverter Select(string value, string key);

		IAttachmentTarget Append(string key, string text);

		IAttachmentTarget Append(string prefix, string key, string text);
	}

	internal enum DeviceKind
	{
		/// <summary>
		/// EFIS takes the next implicit value, 13.
		/// </summary>
		MCP_PRO = 12,
		EFIS
	}
}
