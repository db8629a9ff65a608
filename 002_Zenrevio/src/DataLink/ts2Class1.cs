namespace DataLink
{
    using System;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;

    /// <summary>
    /// Each right-side line select key subclass only fixes the label passed to MenuElement. A
    /// parameterless constructor is kept so XmlSerializer can create it from a menu file.
    /// </summary>
    [Serializable]
    public class LineSelectKey4Right : MenuElement
    {
        /// <summary>
        /// The label is not read from XML, because Label is XmlIgnore. This constructor is the only
        /// place the key name is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LineSelectKey4Right() :
            base("lsk4r")
        {
        }
    }

    [Serializable]
    public class LineSelectKey5Right : MenuElement
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LineSelectKey5Right() :
            base("lsk5r")
        {
        }
    }

    [Serializable]
    public class LineSelectKey6Right : MenuElement
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LineSelectKey6Right() :
            base("lsk6r")
        {
        }
    }

    /// <summary>
    /// One menu entry bound to a line select key. Its behaviour comes from XML attributes, and the
    /// label comes from the subclass type.
    /// </summary>
    [Serializable]
    public class MenuElement
    {
        private string label;
        private string output;
        private string link;
        private string input;
        private string sendTarget;
        private string setTarget;
        private string selection;
        private string type;
        private string action;
        /// <summary>
        /// This stays null until a size is assigned, either in code or through the "size"
        /// attribute. Null means no explicit size was given.
        /// </summary>
        private int? explicitSize;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor. The label stays null until a
        /// subclass supplies it.
        /// </summary>
        public MenuElement()
        {
            Label = null;
        }

        public MenuElement(string label)
        {
            Label = label;
        }

        /// <summary>
        /// Excluded from XML, so a menu file cannot override which key an entry belongs to.
        /// </summary>
        [XmlIgnore]
        public string Label
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return label;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                label = value;
            }
        }

        /// <summary>
        /// The strings in XmlAttribute are the names used in menu files. Renaming the property is
        /// harmless, but changing the string stops existing files from binding.
        /// </summary>
        [XmlAttribute("output")]
        public string Output
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return output;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                output = value;
            }
        }

        [XmlAttribute("link")]
        public string Link
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return link;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                link = value;
            }
        }

        [XmlAttribute("input")]
        public string Input
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return input;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                input = value;
            }
        }

        [XmlAttribute("send")]
        public string Send
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return sendTarget;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                sendTarget = value;
            }
        }

        [XmlAttribute("set")]
        public string Set
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return setTarget;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                setTarget = value;
            }
        }

        [XmlAttribute("selection")]
        public string Selection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return selection;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                selection = value;
            }
        }

        [XmlAttribute("type")]
        public string Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return type;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                type = value;
            }
        }

        [XmlAttribute("action")]
        public string Action
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return action;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                action = value;
            }
        }

        /// <summary>
        /// The getter and the setter are not symmetric. Writing only stores ExplicitSize, while
        /// reading returns a computed value. A value read back may therefore differ from the one
        /// written.
        /// </summary>
        [XmlAttribute("size")]
        public int Size
        {
            get
            {
                // The catch rethrows with a bare throw, which keeps the original stack trace.
                // Callers see the underlying exception unchanged.
                try { return ((SizeGetter)Module1.Invoke.Invoke(15479))(this); } catch { throw; }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                ExplicitSize = value;
            }
        }

        public void Execute()
        {
            try { ((ActionHandler)Module1.Invoke.Invoke(15480))(this); } catch { throw; }
        }

        public bool CanExecute()
        {
            try { return ((StateQuery)Module1.Invoke.Invoke(15481))(this); } catch { throw; }
        }

        /// <summary>
        /// This is XmlIgnore so the size is serialized once, through Size, rather than twice.
        /// </summary>
        [XmlIgnore]
        public int? ExplicitSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return explicitSize;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                explicitSize = value;
            }
        }

        public override string ToString()
        {
            try { return ((TextFormatter)Module1.Invoke.Invoke(15482))(this); } catch { throw; }
        }

        private delegate int SizeGetter(MenuElement element);
        private delegate void ActionHandler(MenuElement element);
        private delegate bool StateQuery(MenuElement element);
        private delegate string TextFormatter(MenuElement element);
    }
}
