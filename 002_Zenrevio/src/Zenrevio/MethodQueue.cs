/*
 * Builds a fixed, ordered set of feature objects and initializes each one against the supplied
 * IFeatureCheck. It records the names of the enabled ones, then calls setup on every feature in a
 * second pass. Callers later look a feature up by its exact runtime type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyvoTor;
using BeldaLor;
using System.Xml.Serialization;

namespace ZenreVio
{
	public sealed class MethodQueue : IFeatureHost
    {
        #region variables

        private List<IFeature> features;

        /// <summary>
        /// Names of the features that reported isEnabled after init, in list order, for callers to
        /// read.
        /// </summary>
        public List<string> propStoreLength = new List<string>();

        #endregion

        #region public methods

        public MethodQueue(IFeatureCheck featureCheck)
        {
            try
            {
                List<IFeature> t = new List<IFeature>();

                t.Add(new ComponentSettings());
                t.Add(new ViewEventArgs());
                t.Add(new TemplateProvider());
                t.Add(new TextFileLayout());
                t.Add(new RegistrySettings());
                t.Add(new QueueTree());
                t.Add(new BuilderContext());
                t.Add(new DockingPaneOptions());
                t.Add(new ProcessQueue());
                t.Add(new TextFileTree());
                t.Add(new PcitureConverter());
                t.Add(new DatabaseHelper());
                t.Add(new DialogSite());
                t.Add(new DeviceProvider());
                t.Add(new GroupConverter());
                t.Add(new ActionEventArgs());
                t.Add(new ProcessFactory());

                t.Add(new ConfigStream());

                // All features are initialized first, so each isEnabled and name is settled before
                // any setup call runs. Disabled features still get setup.
                propStoreLength.Clear();
                foreach (IFeature feature in t)
                {
                    feature.init(featureCheck);
                    if (feature.isEnabled)
                    {
                        BeldaLor.Log.log("FeatureManager()", "Activated Feature " + feature.getName, false);
                        propStoreLength.Add(feature.getName);
                    }
                }
                foreach (IFeature feature in t)
                    feature.setup();

                // The list is stored only after every init and setup has returned. An exception at
                // any step is logged and swallowed, and features is left unassigned.
                this.features = t;
            }
            catch (Exception ex)
            {
                BeldaLor.Log.log("FeatureManager()", ex);
            }
        }

        public IFeature getFeature(Type type)
        {
            // Matches the exact runtime type with Equals, so a subclass or interface type finds
            // nothing. With no match, FirstOrDefault returns null.
            return features.Where(t => t.GetType().Equals(type)).FirstOrDefault();
        }

        #endregion
    }
}
