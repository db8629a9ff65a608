/*
 * Builds layout nodes that take position, size and visibility from an XML settings element, add a
 * toggle item to a menu, and later create an instrument panel of type T0 on a form. Also defines
 * file selector criteria (exact size, exact time stamp, wildcard name, first character of the full
 * path, attribute flags) that each test either a path on disk or a FileItem. CompoundFilter joins
 * up to two criteria with AND, OR or XOR and inverts each child whose IsNegated flag is set.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace AlteLin
{
    internal partial class LayoutNode<T0> : LayoutNode where T0 : InstrumentPanel, new()
    {
        /// <summary>
        /// XML element the node was built from; ApplyToForm passes it unchanged to the panel's
        /// LoadSettings, and it may be null.
        /// </summary>
        private System.Xml.Linq.XElement settings;
        private float scaleFactor;
        private object context;

        /// <summary>
        /// Forwards with defaultLeft as null.
        /// </summary>
        public LayoutNode(string name, System.Windows.Forms.Keys shortcut, System.Xml.Linq.XDocument document, System.Windows.Forms.ToolStripMenuItem menu, float scale = 1f, string alternateName = null) : this(name, shortcut, document, menu, default(int?), scale, alternateName)
        {
        }

        public LayoutNode(string name, string text, System.Windows.Forms.Keys shortcut, System.Xml.Linq.XDocument document, System.Windows.Forms.ToolStripMenuItem menu, int? defaultLeft, float scale = 1f, string alternateName = null) : this(name, text, shortcut, document, menu, defaultLeft, null, scale, alternateName)
        {
        }

        /// <summary>
        /// Uses name as the menu text as well.
        /// </summary>
        public LayoutNode(string name, System.Windows.Forms.Keys shortcut, System.Xml.Linq.XDocument document, System.Windows.Forms.ToolStripMenuItem menu, int? defaultLeft, float scale = 1f, string alternateName = null) : this(name, name, shortcut, document, menu, defaultLeft, null, scale, null)
        {
        }

        public LayoutNode(string name, string text, System.Windows.Forms.Keys shortcut, System.Xml.Linq.XElement element, System.Windows.Forms.ToolStripMenuItem menu, object context, int? defaultLeft, float scale = 1f)
        {
            Label = name;
            // Registration happens before any parsing below, so the node stays in AllNodes even if
            // a later int.Parse throws.
            AllNodes.Add(this);
            settings = element;
            scaleFactor = scale;
            this.context = context;
            // Visible by default only when a default left position is given; when an element is
            // supplied, the enabled element overrides this, and any text other than exactly "true"
            // hides the node.
            IsVisible = defaultLeft != null;

            if (element != null)
            {
                var xElement = element.Descendants("x").FirstOrDefault();
                var yElement = element.Descendants("y").FirstOrDefault();
                var widthElement = element.Descendants("width").FirstOrDefault();
                var heightElement = element.Descendants("height").FirstOrDefault();
                var enabledElement = element.Descendants("enabled").FirstOrDefault();

                var indexAttribute = element.Attribute("index");
                // A missing index attribute gives 0; a non-numeric one makes int.Parse throw
                // FormatException.
                Position = indexAttribute != null ? int.Parse(element.Attribute("index").Value) : 0;

                // Location is set only when both coordinates exist; with just one present it is
                // left unchanged.
                if (xElement != null && yElement != null)
                {
                    Location = new System.Drawing.Point(int.Parse(xElement.Value), int.Parse(yElement.Value));
                }

                Width = widthElement == null ? 600 : int.Parse(widthElement.Value);
                // Without a height element the height scales with the factor, for example scale
                // 1.5 gives 900.
                Height = heightElement == null ? (int)Math.Round(600 * scale) : int.Parse(heightElement.Value);
                IsVisible = enabledElement != null && enabledElement.Value == "true";
            }
            else if (defaultLeft != null)
            {
                Location = new System.Drawing.Point(defaultLeft.Value, 0);
            }

            // Catches a width of "0" in the settings and the case where no element was given.
            if (Width == 0)
            {
                Width = 600;
            }

            if (Height == 0)
            {
                // Here the height is divided by the scale, so scale 2 gives 300 and scale 0.75
                // gives 800.
                Height = (int)Math.Round(600 / scale);
            }

            MenuItem = new System.Windows.Forms.ToolStripMenuItem(text)
                { Checked = IsVisible };

            // Keys.None is 0, so no shortcut is assigned in that case.
            if (shortcut != 0)
            {
                MenuItem.ShortcutKeys = shortcut;
            }

            MenuItem.Click += OnLayoutChanged;

            menu.DropDownItems.Add(MenuItem);
        }

        public override void ApplyToForm(System.Windows.Forms.Form form)
        {
            // The new() constraint lets each call build a fresh panel, and every call replaces
            // Parent with it.
            var panel = System.Activator.CreateInstance<T0>();
            panel.ScaleFactor = scaleFactor;
            panel.ContextMenuStrip = MainForm.Instance
                .contextMenu;
            panel.TabStop = true;
            panel.Location = Location;
            panel.Width = Width;
            panel.Height = Height;
            panel.Label = Label;
            panel.Context = context;

            Parent = panel;

            // Settings are applied after the basic properties are copied and before the panel
            // joins the form.
            Parent.LoadSettings(settings);

            // Only direct children that are not instrument panels are disabled; nested
            // InstrumentPanels keep their enabled state.
            foreach (System.Windows.Forms.Control control in Parent.Controls)
            {
                if (!(control is InstrumentPanel))
                    control.Enabled = false;
            }

            form.Controls.Add(Parent);

            // The panel is added first and hidden afterwards, so it stays in the form's Controls
            // even when not shown.
            if (!Parent.ShouldDisplay())
            {
                Parent.Hide();
            }

            Parent.BringToFront();
        }
    }

    /// <summary>
    /// Each criterion has two Matches overloads, one that reads the file from disk by path and one
    /// that reads a FileItem; CompoundFilter inverts the result of any child whose IsNegated is
    /// true.
    /// </summary>
    internal abstract class SelectorBase
    {
        private bool isNegated;

        internal virtual bool IsNegated
        {
            get => isNegated;
            set => isNegated = value;
        }

        internal abstract bool Matches(string path);

        internal abstract bool Matches(FileItem item);

        /// <summary>
        /// Calls to this method are removed at compile time unless the SelectorTrace symbol is
        /// defined where they are made.
        /// </summary>
        [Conditional("SelectorTrace")]
        protected static void Trace(string format, params object[] args)
        {
        }
    }

    internal class SizeFilter : SelectorBase
    {
        internal ComparisonOperator owner;
        internal long size;

        public override string ToString()
        {
            return $"{GetType().Name}(Size == {size})";
        }

        internal override bool Matches(string path)
        {
            // FileInfo.Length throws FileNotFoundException when the file does not exist.
            return MatchesSize(new System.IO.FileInfo(path).Length);
        }

        private bool MatchesSize(long value)
        {
            // Only an exact byte count matches.
            return value == size;
        }

        internal override bool Matches(FileItem item)
        {
            return MatchesSize(item.Size);
        }
    }

    internal class TimeFilter : SelectorBase
    {
        internal ComparisonOperator owner;
        internal Ionic.WhichTime which;
        internal DateTime time;

        public override string ToString()
        {
            return $"{GetType().Name}(Mode {which} {time:yyyy-MM-dd})";
        }

        internal override bool Matches(string path)
        {
            var info = new System.IO.FileInfo(path);
            // Created and Accessed select those times; every other mode, LastWrite included, uses
            // the last write time.
            switch (which)
            {
                case Ionic.WhichTime.Created:
                    return MatchesTime(info.CreationTime);
                case Ionic.WhichTime.Accessed:
                    return MatchesTime(info.LastAccessTime);
                default:
                    return MatchesTime(info.LastWriteTime);
            }
        }

        private bool MatchesTime(DateTime value)
        {
            // Comparison is exact down to the tick, although ToString shows only the date.
            return value == time;
        }

        internal override bool Matches(FileItem item)
        {
            // Unlike the path overload, this one throws for any mode other than the three listed.
            switch (which)
            {
                case Ionic.WhichTime.LastWrite:
                    return item.ModifiedTime == time;
                case Ionic.WhichTime.Created:
                    return item.CreationTime == time;
                case Ionic.WhichTime.Accessed:
                    return item.AccessedTime == time;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    internal class RegexFilter : SelectorBase
    {
        private Regex regex;
        private string spec;
        internal ComparisonOperator owner;
        private string pattern;

        internal virtual string Pattern
        {
            set
            {
                // For example "*.log" becomes ^(.*)\.log$; no RegexOptions are given, so matching
                // is case-sensitive.
                pattern = value;
                // The match is anchored to the whole file name. Each ? stands for exactly one
                // character and each * for any run of characters, so "a*.txt" matches "a.txt" too.
                regex = new Regex(
                    $"^{Regex.Escape(value).Replace(@"\?", "(.)").Replace(@"\*", "(.*)")}$");
            }
        }

        public override string ToString()
        {
            return $"{GetType().Name}(\"{pattern}\")";
        }

        internal override bool Matches(string path)
        {
            return MatchesName(path);
        }

        private bool MatchesName(string path)
        {
            // Returns false until Pattern has been set, and only the last path segment is tested,
            // so "C:\logs\app.log" is tested as "app.log".
            return !(regex is null) &&
                   regex.IsMatch(System.IO.Path.GetFileName(path));
        }

        internal override bool Matches(FileItem item)
        {
            // FileName is tried first; FullPath is tried only if that fails.
            return MatchesName(item.FileName)
                   || MatchesName(item.FullPath);
        }
    }

    internal class CharFilter : SelectorBase
    {
        private char drive;
        internal ComparisonOperator owner;

        internal string Text
        {
            get => drive.ToString();
            // Single throws InvalidOperationException unless the text is exactly one character
            // long.
            set => drive = value.Single();
        }

        public override string ToString()
        {
            return $"{GetType().Name}(Drive == {drive})";
        }

        internal override bool Matches(string path)
        {
            var fullPath = System.IO.Path.GetFullPath(path);
            // Relative paths are resolved against the current directory first; the test is
            // case-sensitive, so "c" does not match "C:\data".
            return fullPath.Any() && fullPath.First() == drive;
        }

        internal override bool Matches(FileItem item)
        {
            return Matches(item.FullPath);
        }
    }

    internal class AttributeFilter : SelectorBase
    {
        private System.IO.FileAttributes attributes;
        internal ComparisonOperator owner;

        internal string Text
        {
            get
            {
                // Flags text such as "ReadOnly, Hidden" loses its commas and its spaces become
                // bars, giving "ReadOnly|Hidden".
                return attributes.ToString().Where(o => o != ',')
                    .Select(o => o == ' ' ? '|' : o)
                    .Aggregate("", (a, q) => $"{a}{q}");
            }
            set
            {
                var val = value;

                if (val.Contains('+') && val.Contains('-'))
                {
                    var marked = val.Replace('-', '～');
                    var parts =
                        marked.Split('～').Select(o => o.Replace('+', ' '));
                    val = parts.Aggregate((a, o) => $"{a},{o}");
                }
                else
                {
                    // "ReadOnly|Hidden" becomes "ReadOnly,Hidden", which Enum.Parse reads as both
                    // flags, so the getter's output can be set again.
                    val = value.Replace('|', ',').Replace('+', ' ');
                }

                // Enum.Parse throws ArgumentException for an empty string or an unknown name.
                attributes = (System.IO.FileAttributes)Enum.Parse(typeof(System.IO.FileAttributes), val);
            }
        }

        public override string ToString()
        {
            return $"{GetType().Name}(Attributes are {Text})";
        }

        private bool HasFlags(System.IO.FileAttributes actual, System.IO.FileAttributes expected)
        {
            // True when every expected bit is set, with extra bits allowed; if no attributes were
            // ever set the expected value is 0 and every file matches.
            return actual.HasFlag(expected);
        }

        internal override bool Matches(string path)
        {
            var fileAttributes = System.IO.File.GetAttributes(path);
            return MatchesAttributes(fileAttributes);
        }

        private bool MatchesAttributes(System.IO.FileAttributes fileAttributes)
        {
            return HasFlags(fileAttributes, attributes);
        }

        internal override bool Matches(FileItem item)
        {
            return MatchesAttributes(item.Attributes);
        }
    }

    internal class CompoundFilter : SelectorBase
    {
        /// <summary>
        /// Chooses how Combine joins the children's results.
        /// </summary>
        internal Ionic.LogicalConjunction conjunction;
        internal SelectorBase first;
        private SelectorBase second;

        internal SelectorBase Second
        {
            get => second;
            set
            {
                second = value;
                // Any child stored through Second is forced to negated, so it counts when it does
                // not match; first keeps whatever flag it already has.
                if (value != null) value.IsNegated = true;
            }
        }

        internal override bool Matches(string path)
        {
            // Second is evaluated before first, and because the sequence is lazy, OR and AND can
            // stop after the second child without running the first.
            return Combine(new[] { second, first }
                .Where(o => o != null).Select(o => o.Matches(path) != o.IsNegated));
        }

        private bool Combine(System.Collections.Generic.IEnumerable<bool> results)
        {
            // A null child is skipped, and a negated child counts when it does not match. NONE
            // joins the rest as AND does, so with both children null the result is true; OR and
            // XOR then give false.
            switch (conjunction)
            {
                case Ionic.LogicalConjunction.OR:
                    return results.Any(o => o);
                case Ionic.LogicalConjunction.XOR:
                    return results.Aggregate(false, (a, o) => a ^ o);
                default:
                    return !results.Any(o => !o);
            }
        }

        public override string ToString()
        {
            // Aggregate has no seed here, so it throws InvalidOperationException when both
            // children are null.
            return new[] { second, first }
                .Where(o => o != null).Select(o => o.ToString()).Aggregate((a, q) => $"{a}, {q})");
        }

        internal override bool Matches(FileItem item)
        {
            return Combine(new[] { second, first }
                .Where(o => o != null).Select(o => o.Matches(item) != o.IsNegated));
        }
    }
}
