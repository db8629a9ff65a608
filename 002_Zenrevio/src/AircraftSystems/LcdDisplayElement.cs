/*
 * Wraps an LCD hardware element as a bold monospace label control plus an optional array of
 * numeric page items, one per send id. Event subscription, the settings setter and page-change
 * notification all lock on the instance, so they serialize against each other, while the settings
 * getter reads without the lock. OnStart pushes the current page names to subscribers, and OnStop
 * loads settings from the supplied getter unless an earlier call already obtained them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace AircraftSystems
{
    public partial class LcdDisplayElement : HardwareAddressGroup
    {
        private Label label;
        private SettingsGetter settingsGetter;
        protected bool initialized;
        private NumericDisplayItem[] pageItems;
        private LcdDisplayElement.PagesChangedHandler pagesChanged;
        private DisplayContext settings;
        private int selectedPage;
        public static AircraftSystem OnLoadHook;
        public static AircraftSystem OnUnloadHook;

        /// <summary>
        /// Both accessors lock on the instance, so adding or removing a handler cannot interleave
        /// with ResetPages invoking the delegate.
        /// </summary>
        public event PagesChangedHandler PagesChanged
        {
            add
            {
                bool flag = false;
                System.Threading.Monitor.Enter((object)this, ref flag);
                try
                {
                    LcdDisplayElement self = this;
                    self.pagesChanged = self.pagesChanged + value;
                }
                finally
                {
                    if (flag)
                        System.Threading.Monitor.Exit((object)this);
                }
            }
            remove
            {
                bool flag = false;
                System.Threading.Monitor.Enter((object)this, ref flag);
                try
                {
                    LcdDisplayElement self = this;
                    self.pagesChanged = self.pagesChanged - value;
                }
                finally
                {
                    if (flag)
                        System.Threading.Monitor.Exit((object)this);
                }
            }
        }

        public DisplayContext Settings
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.settings;
            }
            set
            {
                bool flag = false;
                System.Threading.Monitor.Enter((object)this, ref flag);
                try
                {
                    LcdDisplayElement self = this;
                    self.settings = value;
                }
                finally
                {
                    if (flag)
                        System.Threading.Monitor.Exit((object)this);
                }
            }
        }

        /// <summary>
        /// codes must have at least as many entries as sendIds, because each send id is paired with
        /// the code at the same index. A null sendIds leaves pageItems null and codes unused.
        /// </summary>
        public LcdDisplayElement(
          string id,
          ControlGroup parentModule,
          BeldaLor.GlobalEntityId entityId,
          LcdDisplayElement.SettingsGetter getter,
          string[] sendIds,
          BeldaLor.GlobalEntityId[] codes)
          : base(id, parentModule, entityId)
        {
            this.settingsGetter = getter;
            this.label = new Label();
            this.label.BackColor = Color.LightGray;
            this.label.Font = new Font(FontFamily.GenericMonospace, this.label.Font.Size, FontStyle.Bold);
            this.label.AutoSize = true;
            // Starts with an empty DisplayContext. initialized stays false until OnStop gets a
            // non-null result from the getter.
            this.Settings = new DisplayContext();
            if (sendIds == null)
            {
                this.pageItems = (NumericDisplayItem[])null;
            }
            else
            {
                this.pageItems = new NumericDisplayItem[sendIds.Length];
                for (int index = 0; index < sendIds.Length; ++index)
                {
                    // The loop variable is copied so that each lambda captures its own index
                    // rather than the value left after the loop ends.
                    int copyOfIndex = index;
                    this.pageItems[copyOfIndex] = new NumericDisplayItem(id + " " + sendIds[copyOfIndex], codes[copyOfIndex], parentModule, new NumericDisplayItem._XpecchUMr3ncGIN3kdBf1wOJhMp((out int readIndex) =>
                    {
                        readIndex = 0;
                        return (double)Math.Pow(2.0, (double)copyOfIndex);
                    }), 0.0);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override Control GetDisplayControl()
        {
            return (Control)this.label;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override CyvoTor.IOElementType GetElementType()
        {
            return CyvoTor.IOElementType.LCD;
        }

        public override IEnumerable<string> GetPageNames()
        {
            return this.BuildPageNames();
        }

        private void ResetPages()
        {
            // Page names are built before the lock is taken. Subscribers receive a clone, so they
            // cannot change the array that was built here.
            string[] strArray = this.BuildPageNames();
            bool flag = false;
            System.Threading.Monitor.Enter((object)this, ref flag);
            try
            {
                // With no subscribers, the early return still runs the finally block, so the lock
                // is released.
                if (this.pagesChanged == null)
                    return;
                this.pagesChanged((string[])strArray.Clone());
            }
            finally
            {
                if (flag)
                    System.Threading.Monitor.Exit((object)this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override DisplayCategory GetCategory()
        {
            return DisplayCategory.Displays;
        }

        public override void OnStart()
        {
            this.ResetPages();
        }

        public override void OnStop()
        {
            // Once the getter has returned non-null settings, later calls keep them. A null result
            // replaces Settings with null and leaves initialized false, so the next call asks the
            // getter again.
            if ((initialized) && (this.Settings != null))
            {
                return;
            }

            this.Settings = this.settingsGetter();
            this.initialized = (this.Settings != null);
        }

        public delegate DisplayContext SettingsGetter();

        public delegate void PagesChangedHandler(string[] newValue);
    }
}
