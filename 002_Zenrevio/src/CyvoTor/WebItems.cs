using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CyvoTor
{
    /// <summary>
    /// The web pages of the server: every page built registers here under its name and is served
    /// at /toolbar/&lt;name&gt;.
    /// </summary>
    public class WebItems
    {
        public static readonly Dictionary<string, IIS2Page> pages = new Dictionary<string, IIS2Page>();
    }

    /// <summary>A web page built from components.</summary>
    public interface IIS2Page
    {
        IEnumerable<XElement> getContent();

        /// <summary>Makes the given element a link to this page.</summary>
        XElement link(XElement element);
    }

    /// <summary>A part of a web page that renders as HTML elements.</summary>
    public interface IComponent
    {
        IEnumerable<XElement> render();
    }

    /// <summary>
    /// A value shown on a page and kept current there: the page reads and writes it through the
    /// data service by the id that subscribe gives the element.
    /// </summary>
    public interface IDataItem
    {
        int id { get; }
        int interval { get; }
        XElement subscribe(XElement element);
        XElement subscribe(string mode, XElement element);
        object read();
        void write(string value);
    }

    public class BaseIS2Page : IIS2Page
    {
        public readonly string name;
        private readonly IComponent header;
        private readonly IComponent[] content;

        public BaseIS2Page(string name, IComponent header, params IComponent[] content)
        {
            this.name = name;
            this.header = header;
            this.content = content;
            lock (WebItems.pages)
                WebItems.pages[name] = this;
        }

        public IEnumerable<XElement> getContent()
        {
            var result = new List<XElement>();
            if (this.header != null)
                result.Add(new XElement("div", new XAttribute("class", "page-header"), this.header.render()));
            result.Add(new XElement("div", new XAttribute("class", "page-content"), this.content.Where(c => c != null).SelectMany(c => c.render())));
            return result;
        }

        public XElement link(XElement element)
        {
            return new XElement("a", new XAttribute("href", "/toolbar/" + Uri.EscapeDataString(this.name)), element);
        }
    }

    /// <summary>
    /// Plain content: elements as given, components as they render, lists of either one after the
    /// other.
    /// </summary>
    public class IS2Component : IComponent
    {
        private readonly object[] content;

        public IS2Component(params object[] content)
        {
            this.content = content;
        }

        public IEnumerable<XElement> render()
        {
            return flatten(this.content);
        }

        private static IEnumerable<XElement> flatten(IEnumerable content)
        {
            foreach (object item in content)
            {
                if (item is XElement element)
                    yield return element;
                else if (item is IComponent component)
                {
                    foreach (XElement rendered in component.render())
                        yield return rendered;
                }
                else if (item is IEnumerable list && !(item is string))
                {
                    foreach (XElement rendered in flatten(list))
                        yield return rendered;
                }
            }
        }
    }

    /// <summary>A component with a name: a tab of an IS2TabComponent.</summary>
    public class IS2NamedComponent : IComponent
    {
        public readonly string name;
        public readonly IComponent component;

        public IS2NamedComponent(string name, IComponent component)
        {
            this.name = name;
            this.component = component;
        }

        public IEnumerable<XElement> render()
        {
            yield return new XElement("div", new XAttribute("class", "named-component"), new XAttribute("title", this.name ?? ""), this.component?.render());
        }
    }

    /// <summary>Tabs: one caption per named component, and the component under it.</summary>
    public class IS2TabComponent : IComponent
    {
        private readonly IS2NamedComponent[] tabs;

        public IS2TabComponent(IEnumerable<IS2NamedComponent> tabs)
        {
            this.tabs = tabs.ToArray();
        }

        public IEnumerable<XElement> render()
        {
            var captions = new XElement("ul", new XAttribute("class", "tab-captions"));
            var bodies = new List<XElement>();
            for (int i = 0; i < this.tabs.Length; i++)
            {
                captions.Add(new XElement("li", new XElement("a", new XAttribute("href", "#tab-" + i), this.tabs[i].name)));
                bodies.Add(new XElement("div", new XAttribute("class", "tab-body"), new XAttribute("id", "tab-" + i), this.tabs[i].component?.render()));
            }
            yield return new XElement("div", new XAttribute("class", "tabs"), captions, bodies);
        }
    }

    /// <summary>A row of components side by side.</summary>
    public class IS2Row : IComponent
    {
        private readonly IComponent[] content;

        public IS2Row(params IComponent[] content)
        {
            this.content = content;
        }

        public IS2Row(IEnumerable<IComponent> content) : this(content.ToArray())
        {
        }

        public IEnumerable<XElement> render()
        {
            yield return new XElement("div", new XAttribute("class", "box-grid-layout row"), this.content.Where(c => c != null).SelectMany(c => c.render()));
        }
    }

    /// <summary>A framed box with an optional title and legend.</summary>
    public class IS2Box : IComponent
    {
        private readonly string title;
        private readonly string legend;
        private readonly IComponent[] content;

        public IS2Box(params IComponent[] content) : this(null, null, content)
        {
        }

        public IS2Box(IEnumerable<IComponent> content) : this(null, null, content.ToArray())
        {
        }

        public IS2Box(string title, params IComponent[] content) : this(title, null, content)
        {
        }

        public IS2Box(string title, IEnumerable<IComponent> content) : this(title, null, content.ToArray())
        {
        }

        public IS2Box(string title, string legend, IEnumerable<IComponent> content) : this(title, legend, content.ToArray())
        {
        }

        public IS2Box(string title, string legend, params IComponent[] content)
        {
            this.title = title;
            this.legend = legend;
            this.content = content;
        }

        public IEnumerable<XElement> render()
        {
            var box = new XElement("fieldset", new XAttribute("class", "box-item"));
            if (!string.IsNullOrEmpty(this.title))
                box.Add(new XElement("legend", this.title));
            if (!string.IsNullOrEmpty(this.legend))
                box.Add(new XElement("p", new XAttribute("class", "box-legend"), this.legend));
            box.Add(this.content.Where(c => c != null).SelectMany(c => c.render()));
            yield return box;
        }
    }

    /// <summary>A form around its content; the page sends it back as a request.</summary>
    public class IS2Form : IComponent
    {
        private readonly string name;
        private readonly XAttribute attribute;
        private readonly IComponent content;

        public IS2Form(IComponent content) : this(null, null, content)
        {
        }

        public IS2Form(string name, XAttribute attribute, IComponent content)
        {
            this.name = name;
            this.attribute = attribute;
            this.content = content;
        }

        public IEnumerable<XElement> render()
        {
            var form = new XElement("form", new XAttribute("method", "post"));
            if (this.name != null)
                form.Add(new XAttribute("id", this.name));
            if (this.attribute != null)
                form.SetAttributeValue(this.attribute.Name, this.attribute.Value);
            form.Add(this.content?.render());
            yield return form;
        }
    }

    /// <summary>A dialog that opens over the page: a prompt, and what it runs.</summary>
    public class IS2Modal : IComponent
    {
        private readonly string id;
        private readonly string title;
        private readonly IComponent prompt;
        private readonly IComponent process;

        public IS2Modal(string id, string title, IComponent prompt, IComponent process)
        {
            this.id = id;
            this.title = title;
            this.prompt = prompt;
            this.process = process;
        }

        public IEnumerable<XElement> render()
        {
            yield return new XElement("div", new XAttribute("class", "modal"), new XAttribute("id", this.id ?? ""),
                new XElement("div", new XAttribute("class", "modal-title"), this.title),
                new XElement("div", new XAttribute("class", "modal-prompt"), this.prompt?.render()),
                new XElement("div", new XAttribute("class", "modal-process"), this.process?.render()));
        }
    }

    /// <summary>
    /// Components laid out in columns: a width (in tenths of the page), the number of columns and
    /// the number of rows a column holds before the next one starts.
    /// </summary>
    public class IS2ColumnList : IComponent
    {
        private readonly int width;
        private readonly int columns;
        private readonly int rows;
        private readonly IComponent[] content;

        public IS2ColumnList(int width, int columns, IEnumerable<IComponent> content) : this(width, columns, int.MaxValue, content)
        {
        }

        public IS2ColumnList(int width, int columns, int rows, IEnumerable<IComponent> content)
        {
            this.width = width;
            this.columns = Math.Max(1, columns);
            this.rows = Math.Max(1, rows);
            this.content = content.Where(c => c != null).ToArray();
        }

        public IEnumerable<XElement> render()
        {
            int perColumn = Math.Max(this.rows, (this.content.Length + this.columns - 1) / this.columns);
            var list = new XElement("div", new XAttribute("class", "box-grid-layout column-list"),
                new XAttribute("style", "width:" + (this.width * 10) + "%"));
            for (int start = 0; start < this.content.Length; start += perColumn)
            {
                list.Add(new XElement("div", new XAttribute("class", "box-grid-body-item column"),
                    new XAttribute("style", "width:" + (100 / this.columns) + "%"),
                    this.content.Skip(start).Take(perColumn).SelectMany(c => c.render())));
            }
            yield return list;
        }
    }

    /// <summary>One part of a failure page: its content under a heading, shown first or not.</summary>
    public class IS2FailurePage : IComponent
    {
        private readonly IComponent content;
        private readonly XElement heading;
        private readonly bool visible;

        public IS2FailurePage(IComponent content, XElement heading, bool visible)
        {
            this.content = content;
            this.heading = heading;
            this.visible = visible;
        }

        public IEnumerable<XElement> render()
        {
            yield return new XElement("div", new XAttribute("class", "failure-page"),
                this.visible ? null : new XAttribute("style", "display:none"),
                this.heading, this.content?.render());
        }
    }

    /// <summary>
    /// A report line: a title and a value got from a delegate, a row of report items, or the row
    /// of page names that heads a report box.
    /// </summary>
    public class IS2ReportItem : IComponent
    {
        public delegate object getItemDelegate();

        private readonly string title;
        private readonly bool isActive;
        private readonly string cssClass;
        private readonly int width;
        private readonly XAttribute[] attributes;
        private readonly IS2DataItem<string> value;
        private readonly ReportItem[] items;
        private readonly string[] pageNames;

        public IS2ReportItem(string title, bool isActive, getItemDelegate get) : this(title, isActive, "reportItem", 0, get)
        {
        }

        public IS2ReportItem(string title, bool isActive, string cssClass, int width, getItemDelegate get, params XAttribute[] attributes)
        {
            this.title = title;
            this.isActive = isActive;
            this.cssClass = cssClass;
            this.width = width;
            this.attributes = attributes;
            this.value = new IS2DataItem<string>(() => format(get()), (IS2DataItem<string>.writeDelegate)null);
        }

        public IS2ReportItem(ReportItem[] items)
        {
            this.items = items;
        }

        public IS2ReportItem(string[] pageNames)
        {
            this.pageNames = pageNames;
        }

        private static string format(object value)
        {
            if (value == null)
                return "";
            if (value is JToken token)
                return token.ToString(Formatting.None);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public IEnumerable<XElement> render()
        {
            if (this.pageNames != null)
            {
                yield return new XElement("div", new XAttribute("class", "report-row report-pages"),
                    this.pageNames.Select(n => new XElement("span", new XAttribute("class", "report-page"), n)));
            }
            else if (this.items != null)
            {
                yield return new XElement("div", new XAttribute("class", "report-row"),
                    this.items.Select(i => i.value.subscribe("text", new XElement("span",
                        new XAttribute("class", "report-value"),
                        new XAttribute("data-step", i.step.ToString(CultureInfo.InvariantCulture)),
                        i.highlight ? new XAttribute("data-highlight", "true") : null,
                        i.value.read()))));
            }
            else
            {
                var button = new XElement("div", new XAttribute("class", this.cssClass),
                    this.width > 0 ? new XAttribute("style", "width:" + this.width + "px") : null,
                    this.attributes,
                    new XElement("span", new XAttribute("class", "report-title"), this.title));
                var text = new XElement("span", new XAttribute("class", "report-value"), this.isActive ? "" : this.value.read());
                button.Add(this.isActive ? this.value.subscribe("text", text) : text);
                yield return button;
            }
        }
    }

    /// <summary>
    /// A value of the server shown on the report page; every report item made is listed by all(),
    /// in the order made, grouped there by group and by name.
    /// </summary>
    public class ReportItem
    {
        private static readonly List<ReportItem> items = new List<ReportItem>();

        public readonly string name;
        public readonly string group;
        public readonly float step;
        public readonly bool highlight;
        internal readonly IS2DataItem<string> value;

        public ReportItem(string name, string group, Func<string> get, float step = 0f, bool highlight = false)
        {
            this.name = name;
            this.group = group;
            this.step = step;
            this.highlight = highlight;
            this.value = new IS2DataItem<string>(() => get(), (IS2DataItem<string>.writeDelegate)null);
            lock (items)
                items.Add(this);
        }

        public static IEnumerable<ReportItem> all()
        {
            lock (items)
                return items.ToArray();
        }
    }

    /// <summary>
    /// A value of type T that a page shows and may change: read through one delegate, written
    /// through another (or a write runs a trigger), polled by the page every interval ms.
    /// </summary>
    public class IS2DataItem<T> : IDataItem
    {
        public delegate T readDelegate();
        public delegate void writeDelegate(T value);

        private readonly readDelegate reader;
        private readonly writeDelegate writer;

        public int id { get; private set; }
        public int interval { get; private set; }

        public IS2DataItem(readDelegate reader, writeDelegate writer, int interval = 500)
        {
            this.reader = reader;
            this.writer = writer;
            this.interval = interval;
            this.id = DataService.register(this);
        }

        public IS2DataItem(readDelegate reader, Action trigger, int interval = 500)
            : this(reader, trigger == null ? null : new writeDelegate(v => trigger()), interval)
        {
        }

        public XElement subscribe(XElement element)
        {
            return this.subscribe("value", element);
        }

        /// <summary>
        /// Binds the element to this item: mode says what of the element the value sets (text,
        /// value, ...); a mode with {0} in it also names the element after the item.
        /// </summary>
        public XElement subscribe(string mode, XElement element)
        {
            element.SetAttributeValue("data-item", this.id);
            element.SetAttributeValue("data-mode", mode);
            element.SetAttributeValue("data-interval", this.interval);
            if (element.Attribute("name") == null)
                element.SetAttributeValue("name", string.Format(mode.Contains("{0}") ? mode : mode + "_{0}", this.id));
            return element;
        }

        public T get()
        {
            return this.reader();
        }

        public void set(T value)
        {
            if (this.writer == null)
                throw new InvalidOperationException("data item " + this.id + " is read-only");
            this.writer(value);
        }

        public object read()
        {
            return this.reader();
        }

        public void write(string value)
        {
            object converted;
            if (typeof(T) == typeof(string))
                converted = value;
            else if (typeof(T).IsArray)
                converted = JsonConvert.DeserializeObject<T>(value);
            else
                converted = Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            this.set((T)converted);
        }
    }

    /// <summary>
    /// A call that a page makes to the server with its form fields; the answer, if any, is JSON.
    /// </summary>
    public class IS2RPC
    {
        public delegate void callBackDelegate(Dictionary<string, string> parameters);
        public delegate JObject callBackDelegateWithReturn(Dictionary<string, string> parameters);

        private readonly callBackDelegateWithReturn callback;
        public int id { get; private set; }

        public IS2RPC(callBackDelegate callback) : this(new callBackDelegateWithReturn(p => { callback(p); return null; }))
        {
        }

        public IS2RPC(callBackDelegateWithReturn callback)
        {
            this.callback = callback;
            this.id = DataService.register(this);
        }

        /// <summary>Makes the element call this RPC when used.</summary>
        public XElement subscribe(XElement element)
        {
            element.SetAttributeValue("data-rpc", this.id);
            return element;
        }

        public JObject call(Dictionary<string, string> parameters)
        {
            return this.callback(parameters);
        }
    }
}
