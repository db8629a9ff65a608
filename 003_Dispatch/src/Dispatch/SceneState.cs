/*
 * A mutable value that holds a level, a speed, an anchor Placement and a focus ImageAttributesRef,
 * each exposed through a plain get/set property. Equality, hashing and != follow the same scheme
 * as AssetRecord: each one fetches a delegate from global::Module1.Invoke.Invoke by integer key,
 * casts it to one of the private delegate types at the end of the struct and invokes it, while ==
 * calls the typed Equals.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Conditional = System.Diagnostics.ConditionalAttribute;
using Console = System.Console;
using File = global::System.IO.File;
using IndexOutOfRangeException = global::System.IndexOutOfRangeException;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.ServiceModel;
using System.Timers;
using System.Web.UI;

namespace Dispatch
{
	/// <summary>
	/// Because the struct has setters, setting a property on a copied value, such as a local taken
	/// from a field or a collection, leaves the source unchanged.
	/// </summary>
	internal struct SceneState : IEquatable<SceneState>
	{
		private int _level;

		private float _speed;

		private Placement _anchor;

		private ImageAttributesRef _focus;

		public int Level
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _level;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_level = value;
			}
		}

		public float Speed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _speed;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_speed = value;
			}
		}

		public Placement Anchor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _anchor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_anchor = value;
			}
		}

		public ImageAttributesRef Focus
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _focus;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_focus = value;
			}
		}

		public override bool Equals(object e)
		{
			try
			{
				// Passing ref this gives the handler this instance itself, and a failed cast or
				// handler call propagates through the bare rethrow.
				return ((ObjectEqualsHandler)global::Module1.Invoke.Invoke(3867)).Invoke(ref this, e);
			}
			catch
			{
				throw;
			}
		}

		public bool Equals(SceneState other)
		{
			try
			{
				return ((EqualsHandler)global::Module1.Invoke.Invoke(3868)).Invoke(ref this, other);
			}
			catch
			{
				throw;
			}
		}

		public override int GetHashCode()
		{
			try
			{
				return ((HashCodeHandler)global::Module1.Invoke.Invoke(3869)).Invoke(ref this);
			}
			catch
			{
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(SceneState e, SceneState f)
		{
			return e.Equals(f);
		}

		public static bool operator !=(SceneState e, SceneState f)
		{
			try
			{
				// This uses its own key rather than negating ==, so the two operators share no
				// code.
				return ((EqualityHandler)global::Module1.Invoke.Invoke(3870)).Invoke(e, f);
			}
			catch
			{
				throw;
			}
		}

		private delegate bool ObjectEqualsHandler(ref SceneState p0, object p1);

		private delegate bool EqualsHandler(ref SceneState p0, SceneState other);

		private delegate int HashCodeHandler(ref SceneState p0);

		private delegate bool EqualityHandler(SceneState p0, SceneState p1);
	}
}
