/*
 * Keeps a static registry of display containers, each of which may own a cockpit panel placed on
 * the main display form, and drives those panels as a group. Saving the layout walks the registry
 * in stacking order and writes each container's bounds and panel settings as XML. ApplyRemoteData
 * polls the client once per call and uses the flags of the live panels to decide which optional
 * data to request. It then updates the shared renderers and the static State and DisplayStatus,
 * and hands the same data to every panel that should show and to the session notifier. Toggle
 * switches a container between the subclass's Attach and Detach, which disposes the panel.
 */
using ObdeTro;
using BeldaLor;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Gauges
{
    internal abstract class DisplayContainer
    {
        internal int SortIndex;
        /// <summary>
        /// Taken only by Toggle and ResetAll, so a panel cannot be attached or detached while a
        /// reset loop is walking the registry.
        /// </summary>
        private static object syncRoot = new object();
        internal string Name;
        internal CockpitPanelBase Panel;
        internal Point Location;
        internal int Width;
        internal int Height;
        internal bool IsActive;
        /// <summary>
        /// Starts at 2, the same value used when remote data has no "state", so a first update
        /// without one does not force a refresh.
        /// </summary>
        internal static byte State = 2;
        internal ToolStripMenuItem MenuItem;
        internal static List<DisplayContainer> Containers = new List<DisplayContainer>();
        internal static DateTime LastTcasUpdate = DateTime.MinValue;
        internal static int[] DisplayStatus;

        internal static XElement SaveLayout(Control.ControlCollection controls)
        {
            var root = new XElement("containers");
            foreach (var widget in Containers.OrderBy(container =>
            {
                // GetChildIndex returns -1 for a panel that is not on the form, so negating sorts
                // back controls first and detached ones last; child indices 0 and 2 plus one
                // detached give the order 2, 0, detached.
                return -controls.GetChildIndex(container.Panel, false);
            }).ToList())
            {
                // Image containers without a panel are dropped; other detached containers are
                // still written with enabled false, so their last bounds are kept.
                if (widget.Name == "Image" && widget.Panel == null)
                {
                    continue;
                }
                root.Add(widget.ToXml());
            }
            return root;
        }
        internal XElement ToXml()
        {
            // Copies the live panel's bounds first; a detached container reports the values
            // captured when it was detached.
            UpdateBounds();
            var element = new XElement("container",
                new XAttribute("name", Name),
                new XElement("x", Location.X),
                new XElement("y", Location.Y),
                new XElement("width", Width),
                new XElement("height", Height),
                new XElement("enabled", Panel != null));

            if (Panel != null)
            {
                // Panel settings are appended as extra children after the fixed bounds elements.
                element.Add(Panel.GetSettingsXml().Cast<XElement>().Select(item => item));
            }

            return element;
        }
        private void UpdateBounds()
        {
            if (Panel == null)
            {
                return;
            }
            Location = Panel.Location;
            Width = Panel.Width;
            Height = Panel.Height;
        }

        public static void RefreshVisibility()
        {
            // Invoke runs the block synchronously on the form's thread, which owns the panels
            // being shown or hidden.
            DisplayForm.instance.Invoke((MethodInvoker)delegate
            {
                foreach (var widget in Containers.Where(container => container.Panel != null))
                {
                    var show = widget.Panel.ShouldShow();
                    if (show && !widget.Panel.Visible)
                    {
                        // The child index is read before Show and set again afterwards, so a panel
                        // that reappears keeps its place in the stacking order.
                        var index = DisplayForm.instance.Controls.GetChildIndex(widget.Panel);
                        widget.Panel.Show();
                        DisplayForm.instance.Controls.SetChildIndex(widget.Panel, index);
                    }
                    else if (!show && widget.Panel.Visible)
                    {
                        widget.Panel.Hide();
                    }
                }
            });
        }

        internal static void ResetAll()
        {
            lock (syncRoot)
            {
                foreach (var container in Containers.Where(item =>
                {
                    return item.Panel != null && item.Panel.ShouldShow();
                }))
                {
                    container.Panel.ClearData();
                    container.Panel.ResetAll();
                    container.Panel.Redraw();
                    container.Panel.PruneCache();
                }
            }
        }

        internal static void ApplyRemoteData(PanelInterfaceClient client)
        {
            ObdeTro.RemoteData remoteData = null;
            EFIS[] efis = null;
            RouteData routeData = null;
            TCASData tcasData = null;
            // Without a connection or a created form handle, nothing is fetched and no panel or
            // notifier is updated.
            if (!client.IsConnected || !DisplayForm.instance.IsHandleCreated)
            {
                return;
            }
            
            // EFIS data is requested only if the notifier asks for it or some attached panel has
            // the Displayed flag; the next check does the same for the Highlighted flag.
            bool efisNeeded = SessionNotifier.EfisRequested || Containers.Any(container =>
            {
                return container.Panel != null && (container.Panel.GetPanelKind() & PanelFlags.Displayed) != 0;
            });
            bool occurrencesNeeded = SessionNotifier.StatusRequested || Containers.Any(container =>
            {
                return container.Panel != null && (container.Panel.GetPanelKind() & PanelFlags.Highlighted) != 0;
            });
            remoteData = client.GetPrimaryData(efisNeeded, occurrencesNeeded);
            if (remoteData != null)
            {
                var features = ((BeldaLor.RemoteData)remoteData).getBoolArray("features");
                if (features != null)
                {
                    DisplayForm.instance.UpdateIndicatorFlags(features);
                }

                if (remoteData.getBool("shutdown") && DisplayForm.instance.settings.AllowShutdown)
                {
                    util.shutdown();
                }

                DisplayStatus = remoteData.getDisplaystatus();

                // A missing state falls back to 2; any change is stored and every attached panel
                // is told to refresh all its displays.
                byte state = (byte)(remoteData.getDouble("state") ?? 2);
                if (state != State)
                {
                    State = state;
                    RefreshAllDisplays();
                }

                if (efisNeeded)
                {
                    efis = remoteData.getEfis();
                    TerrainRenderer.Instance.UpdateState(efis, remoteData);
                    double[] truePosition = ((BeldaLor.RemoteData)remoteData).getDoubleArray("true pos");
                    if (truePosition != null)
                    {
                        // The first two values of the true position array are passed as the
                        // renderer's two position coordinates; the other inputs default to zero
                        // when absent.
                        CloudLayerRenderer.Instance.Configure(new double?(truePosition[0]), new double?(truePosition[1]), remoteData.getDoubleOrZero("alt"), remoteData.getDoubleOrZero("true track"), remoteData.getDoubleOrZero("radar bearing"), remoteData.getDoubleOrZero("radar data sync"));
                    }

                    tcasData = remoteData.tcasData;

                    // Route data is fetched at most once every two seconds and is null on other
                    // calls; updates at 0 s, 1 s and 2.5 s fetch at 0 s and 2.5 s only.
                    if (LastTcasUpdate == DateTime.MinValue || DateTime.Now.Subtract(LastTcasUpdate).TotalSeconds > 2.0)
                    {
                        LastTcasUpdate = DateTime.Now;
                        routeData = client.GetRouteData();
                    }
                }
                if (occurrencesNeeded)
                {
                    DisplayStatus = remoteData.getDisplaystatus();
                }
            }

            // This still runs when the client returned no data, so panels and the notifier may
            // receive all-null arguments.
            foreach (var container in Containers.Where(item =>
            {
                return item.Panel != null && item.Panel.ShouldShow();
            }))
            {
                container.Panel.ApplyRemoteData(remoteData, efis, routeData, tcasData);
            }

            SessionNotifier.Publish(remoteData, efis, routeData, tcasData);
        }

        internal static void AttachAll(Form form)
        {
            // Only active containers are attached, in ascending SortIndex order, which decides the
            // order their panels are added to the form.
            foreach (var container in Containers.Where(item => item.IsActive).OrderBy(item => item.SortIndex))
            {
                container.Attach(form);
            }
        }

        internal abstract void Attach(Form form);

        /// <summary>
        /// Requires an attached panel; bounds are captured before removal so a later save still has
        /// the last position.
        /// </summary>
        internal void Detach(Form form)
        {
            UpdateBounds();
            form.Controls.Remove(Panel);
            Panel.Dispose();
            Panel = null;
        }

        /// <summary>
        /// Returns whether a panel exists after the switch, which the menu handler uses as the new
        /// checked state.
        /// </summary>
        internal bool Toggle(Form form)
        {
            lock (syncRoot)
            {
                if (Panel == null)
                {
                    Attach(form);
                }
                else
                {
                    Detach(form);
                }
                return Panel != null;
            }
        }

        internal void OnMenuItemClick(object sender, EventArgs e)
        {
            var menuItem = (ToolStripMenuItem)sender;
            menuItem.Checked = Toggle(DisplayForm.instance);
            if (menuItem.Checked)
            {
                // Edit mode is turned on each time a click leaves a panel attached.
                DisplayForm.instance.SetEditMode(true);
            }
        }

        internal static void RefreshAllDisplays()
        {
            foreach (var container in Containers)
            {
                if (container.Panel != null)
                {
                    container.Panel.RefreshAllDisplays();
                }
            }
        }

        internal static void SetAllInteractive(bool editMode)
        {
            Containers.ForEach(container =>
            {
                container.SetInteractive(editMode);
            });
        }

        internal void SetInteractive(bool editMode)
        {
            if (Panel == null)
            {
                return;
            }
            foreach (Control control in Panel.Controls)
            {
                // In edit mode every child control is disabled; otherwise only children that are
                // themselves CockpitPanelBase are enabled.
                control.Enabled = !editMode && control is CockpitPanelBase;
            }
        }

        internal static void BroadcastEntity(GlobalEntityId entityId)
        {
            // Containers without a panel ignore the entity.
            Containers.ForEach(container =>
            {
                container.HandleEntity(entityId);
            });
        }

        internal void HandleEntity(GlobalEntityId entityId)
        {
            if (Panel != null)
            {
                Panel.HandleEntity(entityId);
            }
        }

        /// <summary>
        /// Bit values combine, so a panel may report Displayed and Highlighted together;
        /// ApplyRemoteData tests each bit on its own.
        /// </summary>
        [Flags]
        internal enum PanelFlags: int
        {
            Displayed = 1,
            Continuous = 4,
            Highlighted = 2,
            None = 0
        }
    }
}
