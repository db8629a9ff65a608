using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ObdeTro;

/// <summary>
/// The panel art and font. None ships with the source: the files in panel/ beside the program are
/// blank placeholders of the sizes the pages cut from.
/// </summary>
internal static class FontResources
{
    static Bitmap Load(string name)
    {
        return new Bitmap(Path.Combine(Path.GetDirectoryName(typeof(FontResources).Assembly.Location), "panel", name + ".png"));
    }

    internal static Bitmap OverheadPanel { get { return Load("overhead"); } }
    internal static Bitmap OnImage { get { return Load("on"); } }
    internal static Bitmap OffImage { get { return Load("off"); } }
    internal static Bitmap KnobSheet { get { return Load("knobs"); } }
    internal static Bitmap SpriteSheet { get { return Load("sprites"); } }
    internal static Bitmap PedestalBackground { get { return Load("pedestal"); } }
    internal static Bitmap MipStatusBackground { get { return Load("mipstatus"); } }
    internal static Bitmap MipBrightnessBackground { get { return Load("mipbrightness"); } }
    internal static byte[] PanelFont { get { return File.ReadAllBytes(Path.Combine(Path.GetDirectoryName(typeof(FontResources).Assembly.Location), "panel", "panel.ttf")); } }
}

internal static class ElementCommands
{
    /// <summary>
    /// What a click on an element asks of the panel: Switch sends the position state the element
    /// resolves for the clicked area; None lets the element set its own Level.
    /// </summary>
    internal enum CommandResult
    {
        None,
        Switch
    }
}

/// <summary>
/// A group of elements that one sub-panel of the pedestal builds into its Container.
/// </summary>
internal abstract class PanelComponent
{
}

internal abstract partial class PanelElement
{
    /// <summary>
    /// The state the element last set from a click, sent to the server for its first entity.
    /// </summary>
    internal int Level;

    /// <summary>
    /// Moves the edges of click area <paramref name="index"/> by the given amounts, so a position
    /// can be reached where its label sits.
    /// </summary>
    internal PanelElement CreateChild(int index, int left, int top, int right, int bottom)
    {
        Rectangle r = hitAreas[index];
        hitAreas[index] = Rectangle.FromLTRB(r.Left + left, r.Top + top, r.Right + right, r.Bottom + bottom);
        return this;
    }
}

internal partial class ElementContainer
{
    internal IEnumerable<PanelElement> Elements { get { return elements; } }

    internal Rectangle Area { get { return bounds; } }

    /// <summary>
    /// Places the container over its part of the panel at the panel's current scale and keeps the
    /// matching piece of the surface to draw under the elements.
    /// </summary>
    internal void Place(Bitmap surface, float scaleX, float scaleY)
    {
        if (image == null)
        {
            image = surface.Clone(Rectangle.Intersect(bounds, new Rectangle(Point.Empty, surface.Size)), surface.PixelFormat);
        }
        panX = scaleX;
        panY = scaleY;
        SetBounds((int)(bounds.X * scaleX), (int)(bounds.Y * scaleY), (int)Math.Ceiling(bounds.Width * scaleX), (int)Math.Ceiling(bounds.Height * scaleY));
    }

    protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
    {
        Graphics g = e.Graphics;
        g.ScaleTransform(panX, panY);
        if (image != null)
        {
            g.DrawImage(image, 0, 0, image.Width, image.Height);
        }
        g.TranslateTransform(-bounds.X, -bounds.Y);
        foreach (PanelElement element in elements)
        {
            if (!element.isVisible)
            {
                continue;
            }
            try
            {
                element.Draw(g);
            }
            catch (NotSupportedException)
            {
                // The element's drawing is a hidden body: its place shows the bare surface.
            }
        }
    }
}

internal abstract partial class BitmapPanel
{
    List<ElementContainer> containers = new List<ElementContainer>();
    bool active = true;

    internal void AddElement(PanelElement element)
    {
        elements.Add(element);
        if (element.entities == null)
        {
            return;
        }
        foreach (GlobalEntityEnum entity in element.entities)
        {
            List<PanelElement> list;
            if (!elementsByEntity.TryGetValue(entity, out list))
            {
                elementsByEntity[entity] = list = new List<PanelElement>();
            }
            list.Add(element);
        }
    }

    internal IEnumerable<GlobalEntityEnum> Entities { get { return elementsByEntity.Keys; } }

    internal IList<PanelElement> Elements { get { return elements; } }

    /// <summary>
    /// Registers a container of elements: it is shown over its rectangle of the surface.
    /// </summary>
    internal void OnContainerChanged(ElementContainer container)
    {
        containers.Add(container);
        Controls.Add(container);
        container.Place(surfaceBitmap, ScaleX, ScaleY);
    }

    float ScaleX { get { return Width > 0 ? (float)Width / surfaceWidth : 1f; } }

    float ScaleY { get { return Height > 0 ? (float)Height / surfaceHeight : 1f; } }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        ApplyLayout();
    }

    internal override void ApplyLayout()
    {
        foreach (ElementContainer container in containers)
        {
            container.Place(surfaceBitmap, ScaleX, ScaleY);
        }
    }

    internal override void RefreshLayout()
    {
        ApplyLayout();
        Invalidate(true);
    }

    /// <summary>
    /// Gives the window the surface's proportions again, as wide as it is now.
    /// </summary>
    internal override void ResetView()
    {
        Form form = FindForm();
        if (form != null)
        {
            form.ClientSize = new Size(form.ClientSize.Width, form.ClientSize.Width * surfaceHeight / surfaceWidth);
        }
    }

    /// <summary>
    /// Asks the form for the whole state again and redraws.
    /// </summary>
    internal override void RefreshView()
    {
        PanelForm.Instance.needsRefresh = true;
        Invalidate(true);
    }

    /// <summary>
    /// Puts every element back to state 0, as when the panel has no power.
    /// </summary>
    internal override void ClearView()
    {
        foreach (GlobalEntityEnum entity in elementsByEntity.Keys)
        {
            SetEntityValue(entity, 0);
        }
    }

    internal override void SetActive(bool active)
    {
        this.active = active;
        if (!active)
        {
            ClearView();
        }
    }

    internal override void RefreshEntity(GlobalEntityEnum entity)
    {
        List<PanelElement> list;
        if (elementsByEntity.TryGetValue(entity, out list))
        {
            foreach (PanelElement element in list)
            {
                element.container.Invalidate();
            }
        }
    }

    /// <summary>
    /// Hands a value of the server to every element bound to the entity.
    /// </summary>
    public override void SetEntityValue(GlobalEntityEnum entity, int value)
    {
        List<PanelElement> list;
        if (!elementsByEntity.TryGetValue(entity, out list))
        {
            return;
        }
        foreach (PanelElement element in list)
        {
            try
            {
                element.ApplyEntityChange(entity, value);
            }
            catch (NotSupportedException)
            {
                // The element takes values in a hidden body: it keeps its look.
            }
        }
        RefreshEntity(entity);
    }

    /// <summary>
    /// The element and click area under a point of the surface, or null.
    /// </summary>
    internal PanelElement HitTest(Point surfacePoint, out int area)
    {
        for (int i = elements.Count - 1; i >= 0; i--)
        {
            PanelElement element = elements[i];
            if (!element.isVisible)
            {
                continue;
            }
            area = element.hitAreas.FindIndex(r => r.Contains(surfacePoint));
            if (area >= 0)
            {
                return element;
            }
        }
        area = -1;
        return null;
    }

    Point ToSurface(Point p)
    {
        return new Point((int)(p.X / ScaleX), (int)(p.Y / ScaleY));
    }

    /// <summary>
    /// A click on an element sends its new state for its first entity; a click elsewhere starts
    /// dragging the window.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        // Read from the cursor: a click over a (disabled) container may come with the
        // container's own coordinates.
        Point location = PointToClient(MousePosition);
        int area = -1;
        activeElement = active ? HitTest(ToSurface(location), out area) : null;
        if (activeElement == null)
        {
            isDragging = true;
            dragStart = location;
            return;
        }
        try
        {
            ClickElement(activeElement, area);
        }
        catch (NotSupportedException)
        {
            // The element answers clicks in a hidden body: nothing is sent.
            activeElement = null;
        }
    }

    internal void ClickElement(PanelElement element, int area)
    {
        activeElement = element;
        GlobalEntityEnum entity = element.entities == null ? default(GlobalEntityEnum) : element.entities[0];
        int state;
        if (element.GetCommand(entity, area) == ElementCommands.CommandResult.Switch)
        {
            state = ((SwitchElement)element).ResolveState(area);
            ((SwitchElement)element).ApplyLevel(state);
        }
        else
        {
            element.SetValue(area);
            state = element.Level;
        }
        if (element.entities != null)
        {
            PanelForm.Instance.SendValue(entity, state);
        }
        element.container.Invalidate();
    }

    /// <summary>
    /// Letting go of a pressed element sends the Level it returns to.
    /// </summary>
    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        isDragging = false;
        if (activeElement == null)
        {
            return;
        }
        PanelElement element = activeElement;
        activeElement = null;
        int before = element.Level;
        try
        {
            element.Activate();
        }
        catch (NotSupportedException)
        {
            return;
        }
        if (element.entities != null && element.Level != before)
        {
            PanelForm.Instance.SendValue(element.entities[0], element.Level);
        }
        element.container.Invalidate();
    }

    void HandleMouseMove(object sender, MouseEventArgs e)
    {
        Form form = FindForm();
        if (isDragging && form != null)
        {
            Point p = PointToClient(MousePosition);
            form.Location = new Point(form.Location.X + p.X - dragStart.X, form.Location.Y + p.Y - dragStart.Y);
        }
    }
}

namespace BrasaTor
{
    /// <summary>
    /// The forward and aft overhead side by side.
    /// </summary>
    internal partial class CockpitPanelForm
    {
        void LayoutPanels()
        {
            _overheadPage.SetBounds(0, 0, Width / 2, Height);
            _overheadPanelView.SetBounds(Width / 2, 0, Width - Width / 2, Height);
        }

        internal override void ResetView()
        {
            _overheadPage.ResetView();
        }

        internal override void RefreshView()
        {
            _overheadPage.RefreshView();
            _overheadPanelView.RefreshView();
        }

        internal override void ClearView()
        {
            _overheadPage.ClearView();
            _overheadPanelView.ClearView();
        }

        internal override void SetActive(bool active)
        {
            _overheadPage.SetActive(active);
            _overheadPanelView.SetActive(active);
        }

        internal override void ApplyLayout()
        {
            LayoutPanels();
        }

        internal override void RefreshEntity(GlobalEntityEnum entity)
        {
            _overheadPage.RefreshEntity(entity);
            _overheadPanelView.RefreshEntity(entity);
        }

        internal override void RefreshLayout()
        {
            LayoutPanels();
        }

        public override void SetEntityValue(GlobalEntityEnum entity, int value)
        {
            _overheadPage.SetEntityValue(entity, value);
            _overheadPanelView.SetEntityValue(entity, value);
        }
    }
}
