using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Gauges
{
    /// <summary>
    /// One display the window offers: its menu item, its saved place and size (the container
    /// element of config.xml, found by name or by an older alias), and the panel of type T while
    /// it is shown.
    /// </summary>
    internal sealed class DisplayItem<T> : DisplayContainer where T : CockpitPanelBase, new()
    {
        private readonly float aspectRatio;
        private readonly object panelArgument;
        private readonly XElement element;

        public DisplayItem(string name, Keys key, XDocument document, ToolStripMenuItem menu, float aspectRatio, string alias)
            : this(name, name, key, document, menu, null, null, aspectRatio, alias) { }

        public DisplayItem(string name, Keys key, XDocument document, ToolStripMenuItem menu, int defaultX, float aspectRatio, string alias)
            : this(name, name, key, document, menu, defaultX, null, aspectRatio, alias) { }

        public DisplayItem(string name, Keys key, XDocument document, ToolStripMenuItem menu, object panelArgument, float aspectRatio, string alias)
            : this(name, name, key, document, menu, null, panelArgument, aspectRatio, alias) { }

        public DisplayItem(string name, string caption, Keys key, XDocument document, ToolStripMenuItem menu, int? defaultX, object panelArgument, float aspectRatio, string alias)
            : this(name, caption, key, FindElement(document, name, alias), menu, defaultX, panelArgument, aspectRatio) { }

        public DisplayItem(string name, string caption, Keys key, XElement element, ToolStripMenuItem menu, int? defaultX, object panelArgument, float aspectRatio)
        {
            Name = name;
            this.aspectRatio = aspectRatio;
            this.panelArgument = panelArgument;
            this.element = element;
            Location = new System.Drawing.Point(defaultX ?? 0, 0);
            Width = 400;
            Height = (int)Math.Round(Width / aspectRatio);
            if (element != null)
            {
                SortIndex = (int?)element.Attribute("index") ?? 0;
                Location = new System.Drawing.Point((int?)element.Element("x") ?? Location.X, (int?)element.Element("y") ?? 0);
                Width = (int?)element.Element("width") ?? Width;
                Height = (int?)element.Element("height") ?? Height;
                IsActive = (bool?)element.Element("enabled") ?? true;
            }
            MenuItem = new ToolStripMenuItem(caption) { ShortcutKeys = key };
            MenuItem.Click += OnMenuItemClick;
            menu.DropDownItems.Add(MenuItem);
            Containers.Add(this);
        }

        private static XElement FindElement(XDocument document, string name, string alias)
        {
            return document.Descendants("container").FirstOrDefault(e =>
            {
                string n = (string)e.Attribute("name");
                return n == name || (alias != null && n == alias);
            });
        }

        internal override void Attach(Form form)
        {
            var panel = new T();
            panel.PanelName = Name;
            panel.AspectRatio = aspectRatio;
            panel.Settings = element;
            panel.PanelArgument = panelArgument;
            panel.Bounds = new System.Drawing.Rectangle(Location, new System.Drawing.Size(Width, Height));
            panel.ContextMenuStrip = DisplayForm.instance.DisplayContextMenu;
            Panel = panel;
            form.Controls.Add(panel);
            panel.BringToFront();
            MenuItem.Checked = true;
            SetInteractive(DisplayForm.EditMode);
            panel.Visible = panel.ShouldShow();
        }
    }
}
