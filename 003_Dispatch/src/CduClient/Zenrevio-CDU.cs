using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using BeldaLor;
#pragma warning disable CS1591

namespace CduClient
{
	internal interface ITypeMapper
	{
		TypeMapping MapType(Type type);
	}

	internal enum InitializationState
	{
		Initializing,
		Error,
		Valid
	}

	internal enum NullCheck
	{
		IS_TRUE,
		IS_FALSE,
		IS_NULL,
		IS_NOT_NULL
	}

	internal interface IValueSet<T> : IEnumerable<T>, IEnumerable, IReadOnlyCollection<T>
	{
		IValueSet<T> Clear();

		bool Contains(T value);

		IValueSet<T> Add(T value);

		IValueSet<T> Remove(T value);

		bool TryGetValue(T equalValue, out T actualValue);

		IValueSet<T> Union(IEnumerable<T> other);

		IValueSet<T> Except(IEnumerable<T> other);

		IValueSet<T> Intersect(IEnumerable<T> other);

		IValueSet<T> SymmetricExcept(IEnumerable<T> other);

		bool IsSubsetOf(IEnumerable<T> other);

		bool IsSupersetOf(IEnumerable<T> other);

		bool IsProperSubsetOf(IEnumerable<T> other);

		bool IsProperSupersetOf(IEnumerable<T> other);

		bool Overlaps(IEnumerable<T> other);

		bool SetEquals(IEnumerable<T> other);
	}

	internal interface IRequestAuthenticator
	{
		void Authenticate(IApiClient client, IApiRequest request);
	}

	internal interface IVersionInfo
	{
		string Name { get; }

		bool IsEnabled { get; }

		string Description { get; }
	}

	internal struct MarkerTokens
	{
		public const string SecondUnit = "s";

		public const string MicrosecondUnit = "u";
	}

	internal interface IValueFormatter
	{
		string FormatValue(object value);
	}

	[GeneratedCode("simple-json", "1.0.0")]
	internal interface IJsonConverter
	{
		bool TryDeserialize(object input, out object output);

		object Deserialize(object value, Type type);
	}

	internal interface IPropertyAccessor2
	{
		void SetValue(object target, object value);

		object GetValue(object target);
	}

	internal interface ITimestampProvider
	{
		long GetTimestamp();
	}

	internal delegate object DynamicCallback<T>(params object[] args);

	internal interface IValueStack<T> : IEnumerable<T>, IEnumerable
	{
		IValueStack<T> Clear();

		IValueStack<T> Push(T value);

		IValueStack<T> Pop();

		T Peek();
	}

	internal interface IStructFactory<out TItem, TStruct> where TStruct : struct, IStructSource<TItem>
	{
		TStruct CreateValue();
	}

	internal enum AudioOutput
	{
		None,
		Headset,
		Speaker,
		VHF1,
		VHF2
	}

	internal static class CpuInfoKeys
	{
		internal const string PhysicalIdKey = "physical id";

		internal const string CpuCoresKey = "cpu cores";

		internal const string ModelNameKey = "model name";

		internal const string MaxFreqKey = "max freq";

		internal const string MinFreqKey = "min freq";
	}

	internal interface IApiRequest
	{
		IApiRequest AddFile(string name, string path, string contentType = null);

		IApiRequest AddFile(string name, byte[] bytes, string fileName, string contentType = null);

		IApiRequest AddFile(string name, Action<Stream> writer, string fileName, long contentLength, string contentType = null);

		IApiRequest AddCompressedFile(string name, byte[] bytes, string fileName, string contentType = "application/x-gzip");

		IApiRequest AddBody(object body, string contentType);

		IApiRequest AddBody(object body);

		IApiRequest AddJsonBody(object body);

		IApiRequest AddXmlBody(object body);

		IApiRequest AddXmlBody(object body, string xmlNamespace);

		IApiRequest AddUrlSegment(object values, params string[] names);

		IApiRequest AddUrlSegment(object values);

		IApiRequest AddParameter(CookieItem parameter);

		IApiRequest AddParameter(string name, object value);

		IApiRequest AddParameter(string name, object value, ParameterSource source);

		IApiRequest AddParameter(string name, object value, string contentType, ParameterSource source);

		IApiRequest AddHeader(CookieItem parameter);

		IApiRequest AddHeader(string name, object value);

		IApiRequest AddHeader(string name, object value, ParameterSource source);

		IApiRequest AddHeader(string name, object value, string contentType, ParameterSource source);

		IApiRequest AddCookie(string name, string value);

		IApiRequest AddDefaultHeader(string name, string value);

		IApiRequest AddRootPath(string name, string value);

		IApiRequest AddQueryString(string name, string value);

		IApiRequest AddQueryString(string name, string value, bool encode);

		IApiRequest SetDecompression(DecompressionMethods methods);

		void Reset();
	}

	internal enum CaseConvention
	{
		AsIs,
		CamelCase,
		LowerCase,
		PascalCase
	}

	internal interface IEntityNamer
	{
		string GetEntityName(GlobalEntityId entityId);
	}

	[Flags]
	internal enum MemberHandling
	{
		Include = 0,
		Ignore = 1,
		Populate = 2,
		IgnoreAndPopulate = 3
	}

	internal interface IValueMap<TKey, TValue> : IReadOnlyDictionary<TKey, TValue>, IEnumerable<KeyValuePair<TKey, TValue>>, IEnumerable, IReadOnlyCollection<KeyValuePair<TKey, TValue>>
	{
		IValueMap<TKey, TValue> Clear();

		IValueMap<TKey, TValue> Add(TKey key, TValue value);

		IValueMap<TKey, TValue> AddRange(IEnumerable<KeyValuePair<TKey, TValue>> pairs);

		IValueMap<TKey, TValue> SetItem(TKey key, TValue value);

		IValueMap<TKey, TValue> SetItems(IEnumerable<KeyValuePair<TKey, TValue>> items);

		IValueMap<TKey, TValue> RemoveRange(IEnumerable<TKey> keys);

		IValueMap<TKey, TValue> Remove(TKey key);

		bool Contains(KeyValuePair<TKey, TValue> pair);

		bool TryGetKey(TKey equalKey, out TKey actualKey);
	}

	[Flags]
	internal enum SerializationTargets
	{
		None = 0,
		Objects = 1,
		Arrays = 2,
		All = 3,
		Auto = 4
	}

	internal enum MemberFilter
	{
		Include,
		Ignore
	}

	internal interface IHttpRequestFactory
	{
		HttpWebRequest Get(Action<IRequestConfigurator> configure);

		HttpWebRequest Post(Action<IRequestConfigurator> configure);

		HttpWebRequest Put(Action<IRequestConfigurator> configure);

		HttpWebRequest Delete(Action<IRequestConfigurator> configure);

		HttpWebRequest Patch(Action<IRequestConfigurator> configure);

		HttpWebRequest Head(Action<IRequestConfigurator> configure);

		HttpWebRequest Options(Action<IRequestConfigurator> configure);

		HttpWebRequest Trace(Action<IRequestConfigurator> configure);

		HttpWebRequest SendWithBody(Action<IRequestConfigurator> configure, string method);

		HttpWebRequest SendWithQuery(Action<IRequestConfigurator> configure, string method);

		IRequestConfigurator AsJson();

		IRequestConfigurator AsXml();

		IRequestConfigurator AsForm();

		IRequestConfigurator AsText();

		IRequestConfigurator AsBinary();

		IRequestConfigurator AsGzip();

		IRequestConfigurator AsDeflate();

		IRequestConfigurator NoCache();

		IRequestConfigurator Accept(string mediaType);

		IRequestConfigurator ContentType(string contentType);
	}

	internal enum CameraCommand
	{
		ChaseViewDistanceAdd,
		ChaseViewDistanceSub,
		ChaseViewNext,
		ChaseViewPrev,
		ChaseViewToggle,
		EyepointBack,
		EyepointDown,
		EyepointForward,
		EyepointLeft,
		EyepointReset,
		EyepointRight,
		EyepointUp,
		PanDown,
		PanLeft,
		PanLeftDown,
		PanLeftUp,
		PanReset,
		PanResetCockpit,
		PanRight,
		PanRightDown,
		PanRightUp,
		PanTiltLeft,
		PanTiltRight,
		PanUp,
		ViewCockpitForward,
		ViewDown,
		ViewForward,
		ViewForwardLeft,
		ViewForwardLeftUp,
		ViewForwardRight,
		ViewForwardRightUp,
		ViewForwardUp,
		ViewLeft,
		ViewLeftUp,
		ViewMode,
		ViewModeRev,
		ViewRear,
		ViewRearLeft,
		ViewRearLeftUp,
		ViewRearRight,
		ViewRearRightUp,
		ViewRearUp,
		ViewReset,
		ViewRight,
		ViewRightUp,
		ViewUp,
		ViewVirtualCockpitForward,
		ZoomIn,
		ZoomMinus,
		ZoomOut,
		ZoomOutFine
	}

	internal interface IUrlBuilder : IChainLink
	{
		IChainLink Segment(string segment);

		IChainLink Query(string query);

		IChainLink Fragment(string fragment);

		IChainLink Path(string path);

		IChainLink Host(string host);

		IChainLink Route(string part1, string part2, string part3);

		IChainLink Endpoint(string part1, string part2, string part3, string part4);

		IChainLink Pair(string key, string value);

		IStreamEncoder Parameter(string name);

		IStreamEncoder Parameter(string name, string value);

		IChainLink Value(string name, string value);

		IChainLink Value(string name, string value, string format);
	}

	internal interface IComparerProvider<in T>
	{
		IComparer<T> Comparer { get; }
	}

	internal enum ConstructorBinding
	{
		Default = 0,
		AllowNonPublicDefaultConstructor = 1
	}

	internal interface ILogWriter
	{
		void WriteLog(TraceLevel level, string message, Exception exception);
	}

	[Flags]
	internal enum ReferenceUsage
	{
		Default = 7,
		Access = 1,
		Assign = 2,
		InstantiatedWithFixedConstructorSignature = 4,
		InstantiatedNoFixedConstructorSignature = 8
	}

	internal enum SimulatorPlatform
	{
		MSFS,
		XPlane,
		Embedded,
		SimConnect
	}

	internal delegate void SettingWriter(object o, string key, object value);

	internal enum FlightPhase
	{
		PreFlight,
		Takeoff,
		Climb,
		Cruise,
		Descent,
		Approach,
		GA,
		Done
	}
}
