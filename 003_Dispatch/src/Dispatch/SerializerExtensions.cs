/*
 * Reads and writes an ITypeConverter graph with a DataContractSerializer. Each public method and
 * each object-substitution hook fetches a delegate from Module1.Invoke by a numeric key, casts it
 * to a private delegate type and calls it with its own arguments. The nested surrogate holds one
 * graph, which answers type questions through ResolveType. Its schema export and import hooks
 * throw NotSupportedErrors.Error.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Dispatch
{
	internal static class SerializerExtensions
	{
		public static ITypeConverter Deserialize(this DataContractSerializer serializer)
		{
			try
			{
				// If the fetched object is not a ReadDelegate, the cast throws
				// InvalidCastException.
				return ((ReadDelegate)Module1.Invoke.Invoke(5622)).Invoke(serializer);
			}
			catch
			{
				// A bare throw rethrows the same exception with its stack trace, so none of these
				// try/catch blocks changes the outcome.
				throw;
			}
		}

		public static void Serialize(this DataContractSerializer serializer, ITypeConverter graph)
		{
			try
			{
				((WriteDelegate)Module1.Invoke.Invoke(5623)).Invoke(serializer, graph);
			}
			catch
			{
				throw;
			}
		}

		private class DataContractSurrogate : IDataContractSurrogate
		{
			/// <summary>
			/// Set only by the constructor. If it is null, GetDataContractType throws
			/// NullReferenceException.
			/// </summary>
			private ITypeConverter _graph;

			public DataContractSurrogate(ITypeConverter graph)
			{
				this._graph = graph;
			}

			public ITypeConverter Graph
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return this._graph;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public object GetCustomDataToExport(Type clrType, Type dataContractType)
			{
				throw NotSupportedErrors.Error;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public object GetCustomDataToExport(MemberInfo memberInfo, Type dataContractType)
			{
				throw NotSupportedErrors.Error;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public Type GetDataContractType(Type type)
			{
				// Each type the serializer asks about is swapped for the type that ResolveType
				// returns.
				return this._graph.ResolveType(type);
			}

			public object GetDeserializedObject(object obj, Type targetType)
			{
				try
				{
					// The handler receives this surrogate as its first argument, so it can reach
					// Graph.
					return ((DeserializeHandler)Module1.Invoke.Invoke(5624)).Invoke(this, obj, targetType);
				}
				catch
				{
					throw;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void GetKnownCustomDataTypes(System.Collections.ObjectModel.Collection<Type> customDataTypes)
			{
				throw NotSupportedErrors.Error;
			}

			public object GetObjectToSerialize(object obj, Type targetType)
			{
				try
				{
					return ((SerializeHandler)Module1.Invoke.Invoke(5625)).Invoke(this, obj, targetType);
				}
				catch
				{
					throw;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public Type GetReferencedTypeOnImport(string typeName, string typeNamespace, object customData)
			{
				throw NotSupportedErrors.Error;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public System.CodeDom.CodeTypeDeclaration ProcessImportedType(System.CodeDom.CodeTypeDeclaration typeDeclaration, System.CodeDom.CodeCompileUnit compileUnit)
			{
				throw NotSupportedErrors.Error;
			}

			/// <summary>
			/// Both handlers take the surrogate explicitly because they are not instance methods.
			/// </summary>
			private delegate object DeserializeHandler(DataContractSurrogate surrogate, object obj, Type targetType);
			private delegate object SerializeHandler(DataContractSurrogate surrogate, object obj, Type targetType);
		}

		private delegate ITypeConverter ReadDelegate(DataContractSerializer serializer);
		private delegate void WriteDelegate(DataContractSerializer serializer, ITypeConverter graph);
	}
}
