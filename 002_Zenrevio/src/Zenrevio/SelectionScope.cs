/*
 * Configures one AssistantAttribute device from two strings: a handle and a number kept as text.
 * These are edited in two text boxes, saved as XML attributes and used to build the implementor.
 * loadConfig copies the fields into the boxes, and updateFromControls copies them back, defaulting
 * blanks. A static level, 100 unless changed and shared by all instances, is set through a dialog
 * and saved as a child element. getPortOptions returns fixed option lists for indicator and analog
 * elements.
 */
using System;
using System.Collections.Generic;
using CyvoTor;
using System.Xml.Linq;
using System.Windows.Forms;
using log4net;

namespace ZenreVio
{
    internal sealed class SelectionScope : BasicConfigurator
    {
        public string messageHandle;
        public string keywordsCount;

        /// <summary>
        /// syncObject edits messageHandle and parentMessage edits keywordsCount. The same instances
        /// are returned by getControls every time.
        /// </summary>
        public TextBox syncObject = new TextBox();
        public TextBox parentMessage = new TextBox();
        public SelectionScope()
        {
            syncObject.Width = 100;
            parentMessage.Width = 38;
            syncObject.KeyPress += new KeyPressEventHandler(OnDeviceIdKeyPress);
        }

        /// <summary>
        /// Static, so every SelectionScope shares it; only doAdvanced and loadConfig change it.
        /// </summary>
        public static int activeMessage = 100;

        public override string Family { get { return Res.offName; } }
        public override bool hasAdvanced { get { return true; } }
        /// <summary>
        /// On OK the track bar value is kept. Any other dialog result puts back the value held
        /// before the dialog was built.
        /// </summary>
        public override void doAdvanced()
        {
            var dialog = new DockingPaneManager(activeMessage);
            var previous = activeMessage;

            if (dialog.ShowDialog() != DialogResult.OK)
            {
                activeMessage = previous;
            }
            else
            {
                activeMessage = dialog.trackBar1.Value;
            }
        }

        /// <summary>
        /// Typing in the handle box fills an empty number box with Res.madZero, so the two boxes
        /// are not left half-filled.
        /// </summary>
        private void OnDeviceIdKeyPress(object sender, KeyPressEventArgs e)
		{
            if (parentMessage.Text.Length == 0)
            {
                parentMessage.Text = Res.madZero;
            }
        }

        /// <summary>
        /// Returns null unless both fields are set. int.Parse throws if keywordsCount is not an
        /// integer.
        /// </summary>
        public override IHardwareImplementor createImplementor(int instance)
        {
           
            if (messageHandle != null && keywordsCount != null)
                return new AssistantAttribute(messageHandle, int.Parse(keywordsCount), false);
            
            return null;
        }
      
        public override string xmlName { get { return Res.offName; } }
        public override string configDescription
        {
            get { return Res.losVtypeDescription; }
        }



        public override GateSelectorEnum needGateSelector(HardwareEntry entry)
		{
           return GateSelectorEnum.DROPDOWN;
        }

		/// <summary>
		/// Both attributes must be present before either is read; otherwise the fields keep their
		/// earlier values. The text boxes are refreshed in every case, and null fields show as
		/// empty text.
		/// </summary>
		public override void loadConfig(System.Xml.Linq.XElement element)
		{
            if (element != null)
            {
                if (element.Attribute(Res.nsSpecificId) != null)
                {
                    if (element.Attribute(Res.saveAll) != null)
                    {
                        messageHandle = element.Attribute(Res.saveAll).Value;
                        keywordsCount = element.Attribute(Res.nsSpecificId).Value;

                    }
                }

            }

            syncObject.Text = messageHandle == null ? "" : messageHandle;
            parentMessage.Text = keywordsCount == null ? "" : keywordsCount;

            var valueElement = element == null ? null : element.Element(Res.itemVactor);
            if (valueElement != null)
            {
                // int.Parse throws if the element's text is not an integer.
                activeMessage = int.Parse(valueElement.Value);

            }
		}


        /// <summary>
        /// Attributes are written only when both fields are set, which matches what loadConfig
        /// requires. The level element is always written.
        /// </summary>
        public override IEnumerable<XElement> createConfig()
        {

			var ct = new XElement(xmlName);
			if (messageHandle != null && keywordsCount != null)
			{
                ct.Add(new XAttribute(Res.saveAll, messageHandle));
                ct.Add(new XAttribute(Res.nsSpecificId, keywordsCount));
			}

			ct.Add(new XElement(Res.itemVactor, activeMessage));

			yield return ct;
        }


        public override Control[] getControls(int instance)
		{
			var ctrls = new Control[2];
			ctrls[0] = syncObject;
			ctrls[1] = parentMessage;
			return ctrls;
		}


		/// <summary>
		/// A blank box is stored as Res.madZero. For example, an old null handle and an empty box
		/// become madZero, and the method reports a change.
		/// </summary>
		public override bool updateFromControls()
		{
			var changed = false;
			var old_devId = messageHandle;
            var old_devType = keywordsCount;

			messageHandle = syncObject.Text;
			keywordsCount = parentMessage.Text;
			
            
            
            if (keywordsCount.Length == 0)
            {
                keywordsCount = Res.madZero;
            }
            if (messageHandle.Length == 0)
            {
                messageHandle = Res.madZero;
            }

			// String comparison here is by content, so retyping the same text reports no change.
			if (old_devId != messageHandle || old_devType != keywordsCount)
				changed = true;

			return changed;
		}



        /// <summary>
        /// Yields lazily. Indicators get ten options indexed 0–9, analog elements get nine indexed
        /// 0–8, and any other type yields nothing.
        /// </summary>
        public override IEnumerable<PortOption> getPortOptions(HardwareEntry entry, bool isInput, IOElementType type)
		{

            if (type == IOElementType.INDICATOR)
            {

                yield return new PortOption(Res.bitloadCmd, 284692481, 0);
                yield return new PortOption(Res.cmdMifare, 1354240001, 1);
                yield return new PortOption(Res.cmdMfareC, 285741058, 2);
                yield return new PortOption(Res.ndrMfare, 285741057, 3);
                yield return new PortOption(Res.cmdCmapk, 282595329, 4);
                yield return new PortOption(Res.cmdMifpro, 270012417, 5);
                yield return new PortOption(Res.cmdMfprc, 271060993, 6);
                yield return new PortOption(Res.cmdVcrda, 272109569, 7);
                yield return new PortOption(Res.cmdDevio, 1353191425, 8);
                yield return new PortOption(Res.cmdRicta, 541593601, 9);

            }
            else if (type == IOElementType.ANALOG)
            {

                yield return new PortOption(Res.cmdRctac, 1356878849, 0);
                yield return new PortOption(Res.cmdType, 1356878850, 1);
                yield return new PortOption(Res.cmdTypec, 1357927425, 2);
                yield return new PortOption(Res.cmdTypea, 1357927428, 3);
                yield return new PortOption(Res.cmdTypec2, 1358976001, 4);
                yield return new PortOption(Res.cmdTypeca, 1357927170, 5);
                yield return new PortOption(Res.cmdRType, 1357927171, 6);
                yield return new PortOption(Res.cmdRetyc, 1357927173, 7);
                yield return new PortOption(Res.cmdRetya, 1357927174, 8);

            }
           
		}




    }
}
