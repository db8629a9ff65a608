/*
 * Groups an array of EntityBinding members under one name, and the group is itself an
 * EntityBinding. Activate fetches a handler from Module1.Invoke by an integer key and calls it
 * with this group. The nested filter holds one shared instance whose IsAvailable returns the
 * member's IsEnabled result, plus a static slot for a Func.
 */
using System;
using System.Runtime.CompilerServices;

namespace Aircraft_Systems
{
	internal class ControlGroup : EntityBinding
	{
		public ControlGroup(string name, EntityBinding[] components) : base(name)
		{
			// The caller's array is stored by reference, not copied, so later changes to its
			// elements are visible through members.
			this.members = components;
		}

		public override void Activate()
		{
			try
			{
				((ControlGroup.ActivateHandler)Module1.Invoke.Invoke(3242))(this);
			}
			catch
			{
				throw;
			}
		}

		internal bool active;

		private EntityBinding[] members;

		private DateTime lastActivation = DateTime.MinValue;

		[Serializable]
		private sealed class MemberFilters
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public MemberFilters()
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsAvailable(EntityBinding member)
			{
				return member.IsEnabled();
			}

			public static readonly ControlGroup.MemberFilters Instance = new ControlGroup.MemberFilters();

			public static Func<EntityBinding, bool> AvailabilityFilter;
		}

		private delegate void ActivateHandler(ControlGroup p0);
	}
}
