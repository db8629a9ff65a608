/*
 * Holds a parent system and a wrapped element, with an Active flag readable only inside the
 * assembly and an activation time that starts at DateTime.MinValue.
 */
using System;
using System.Runtime.CompilerServices;
using AlteLin;

class SwitchableComponent : Element {
	private Element _component;

	protected ParentSystem _parent;

	protected DateTime _activatedAt = DateTime.MinValue;

	bool _active;

	internal bool Active {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => _active;
	}

	internal SwitchableComponent(ParentSystem parent, Element component) {
		_parent = parent;
		_component = component;
	}
}
