/*
 * Declares shared enums, interfaces and a delegate, plus part of a serialization binder that
 * resolves a type from a pair of strings. The binder sends each lookup through a cache that is
 * given LoadType when built. Its static constructor creates one shared instance the first time the
 * class is used.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Collections;
using System.Collections.Generic;

namespace App.Sequences {
/// <summary>
/// Values run consecutively from 0 to 37, so an int in that range cast to this enum gets a named
/// member; other ints still cast but match no member.
/// </summary>
enum ParkingType
		{
			SIMCONNECT_PARKING_NONE = 0,
			SIMCONNECT_PARKING_PARKING = 1,
			SIMCONNECT_PARKING_N_PARKING = 2,
			SIMCONNECT_PARKING_NE_PARKING = 3,
			SIMCONNECT_PARKING_E_PARKING = 4,
			SIMCONNECT_PARKING_SE_PARKING = 5,
			SIMCONNECT_PARKING_S_PARKING = 6,
			SIMCONNECT_PARKING_SW_PARKING = 7,
			SIMCONNECT_PARKING_W_PARKING = 8,
			SIMCONNECT_PARKING_NW_PARKING = 9,
			SIMCONNECT_PARKING_GATE = 10,
			SIMCONNECT_PARKING_DOCK = 11,
			SIMCONNECT_PARKING_GATE_A = 12,
			SIMCONNECT_PARKING_GATE_B = 13,
			SIMCONNECT_PARKING_GATE_C = 14,
			SIMCONNECT_PARKING_GATE_D = 15,
			SIMCONNECT_PARKING_GATE_E = 16,
			SIMCONNECT_PARKING_GATE_F = 17,
			SIMCONNECT_PARKING_GATE_G = 18,
			SIMCONNECT_PARKING_GATE_H = 19,
			SIMCONNECT_PARKING_GATE_I = 20,
			SIMCONNECT_PARKING_GATE_J = 21,
			SIMCONNECT_PARKING_GATE_K = 22,
			SIMCONNECT_PARKING_GATE_L = 23,
			SIMCONNECT_PARKING_GATE_M = 24,
			SIMCONNECT_PARKING_GATE_N = 25,
			SIMCONNECT_PARKING_GATE_O = 26,
			SIMCONNECT_PARKING_GATE_P = 27,
			SIMCONNECT_PARKING_GATE_Q = 28,
			SIMCONNECT_PARKING_GATE_R = 29,
			SIMCONNECT_PARKING_GATE_S = 30,
			SIMCONNECT_PARKING_GATE_T = 31,
			SIMCONNECT_PARKING_GATE_U = 32,
			SIMCONNECT_PARKING_GATE_V = 33,
			SIMCONNECT_PARKING_GATE_W = 34,
			SIMCONNECT_PARKING_GATE_X = 35,
			SIMCONNECT_PARKING_GATE_Y = 36,
			SIMCONNECT_PARKING_GATE_Z = 37
		}

interface IAuthenticator
	{
		/// <summary>
		/// Receives both the client and the request builder, so an implementation can read client
		/// state while changing the request.
		/// </summary>
		void Authenticate(ApiClient client, IHttpRequestBuilder request);
	}

public interface IIndexedFloatStore
	{
		void SetValueAt(int p0, float p1);

		float GetValueAt(int p0);

		int GetCount();
	}

interface ITypeNameResolver
	{
		System.Type ResolveType(string p0, string p1);

		/// <summary>
		/// Takes a Type and returns two strings through out parameters, the same number of strings
		/// ResolveType takes.
		/// </summary>
		void SplitTypeName(System.Type p0, out string p1, out string p2);
	}

enum ConnectionErrorKind
	{
		Unknown = 0,
		Timeout = 1,
		ProtocolMismatch = 2
	}

delegate void SettingChangedHandler(object o, string key, object value);

enum ConditionKind
	{
		IS_TRUE = 0,
		IS_FALSE = 1,
		IS_NULL = 2,
		IS_NOT_NULL = 3
	}

enum OperatingSystemKind
	{
		Unknown = 0,
		Windows = 1,
		Linux = 2,
		Darwin = 3,
		FreeBSD = 4
	}

interface IComparerProvider<in T0>
	{
		IComparer<T0> Comparer
		{
			get;
		}
	}

partial class DelegatingSerializationBinder : SerializationBinder, ITypeNameResolver
		{
			public DelegatingSerializationBinder()
			{
				// Hands LoadType to the cache so the cache can produce values for keys; this must
				// run before LookupType, which reads resolverCache.
				resolverCache = new TypeResolutionCache<TypeNameKey<string, string>, Type>(LoadType);
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			Type LookupType(TypeNameKey<string, string> e)
			{
				return resolverCache.Get(e);
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			static DelegatingSerializationBinder()
			{
				instance = new DelegatingSerializationBinder();
			}
		}
}
