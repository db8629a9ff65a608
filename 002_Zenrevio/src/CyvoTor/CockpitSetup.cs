using System;

namespace CyvoTor
{
    /// <summary>
    /// One option of the cockpit setup: shown on the setup page in its group, stored in the setup
    /// profiles under its XML name. Without choices it is an on/off box; with them its value is the
    /// index of the chosen one.
    /// </summary>
    public abstract class BaseCockpitSetupItem
    {
        public readonly string name;
        public readonly string xmlName;
        public readonly string description;
        public readonly string group;
        public readonly int defaultOption;
        public string[] options;

        protected BaseCockpitSetupItem(string name, string xmlName, string description, string group, int defaultOption)
        {
            this.name = name;
            this.xmlName = xmlName;
            this.description = description;
            this.group = group;
            this.defaultOption = defaultOption;
        }

        public bool isBoolean
        {
            get { return options == null; }
        }

        public string[] getOptions()
        {
            return options;
        }
    }

    /// <summary>A cockpit setup option published to the SDK: its value is read and written through the delegates.</summary>
    public sealed class ConfigSDKBinding : SDKBinding
    {
        public delegate int readerDelegate();
        public delegate void writerDelegate(int value);

        private readonly readerDelegate reader;
        private readonly writerDelegate writer;

        public ConfigSDKBinding(BaseCockpitSetupItem item, readerDelegate reader, writerDelegate writer)
            : base(item.xmlName, item.name, typeof(int))
        {
            this.reader = reader;
            this.writer = writer;
        }

        public override bool canRead
        {
            get { return true; }
        }

        public override bool canWrite
        {
            get { return true; }
        }

        public override object value
        {
            get { return reader(); }
            set { writer(Convert.ToInt32(value)); }
        }
    }
}
