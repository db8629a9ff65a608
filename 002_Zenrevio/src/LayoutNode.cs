using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal abstract class ItemSource
{
	/// <summary>
	/// NotifyRemoved and Draw do nothing by default, so a subclass overrides only the hooks it
	/// needs, while Bounds must always be supplied.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void NotifyRemoved(LayoutContainer.Element element)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void Draw(IDrawingContext context)
	{
	}

	public abstract Rectangle Bounds { get; }
}
/// <summary>
/// Holds one node's geometry, visibility and optional menu entry, and every subclass must implement
/// ApplyToForm.
/// </summary>
internal abstract class LayoutNode
{
	public int Position = 0;

	internal string Label;

	/// <summary>
	/// Parent and MenuItem start as null, so callers must handle a node with no container or menu
	/// entry.
	/// </summary>
	public LayoutContainer Parent = null;

	internal Point Location;

	internal int Width = 0;

	internal int Height;

	public bool IsVisible;

	public ToolStripMenuItem MenuItem = null;

	private static object syncRoot = new object();

	public static byte FormatVersion = 2;

	/// <summary>
	/// AllNodes and the other static fields are shared by every node, not kept per instance.
	/// </summary>
	public static List<LayoutNode> AllNodes = new List<LayoutNode>();

	public static System.DateTime LastSaved = System.DateTime.MinValue;

	public static int[] DisplayOrder;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected LayoutNode()
	{
	}

	public abstract void ApplyToForm(Form form);
}
