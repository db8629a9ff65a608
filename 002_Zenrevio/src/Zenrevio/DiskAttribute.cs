/*
 * Maps keyed input carrying a signed delta onto a shared QueueConverter and sends formatted
 * "S...#" command strings to an AssistantAttribute owner through TestNetwork. At construction each
 * handler attaches its LoadMethod and CheckActivator to the converter's UpdateContext and ShowPath
 * events, so a change raised by the converter pushes the matching value to the owner without the
 * caller sending it. MenuContext and DiskQueue pass key steps on to converter methods and render
 * both an active and a standby value. SolutionAttribute instead edits its active value one decimal
 * digit at a time and sends only that value. The active and standby numbers live in the converter,
 * not in these handler objects.
 */
using CyvoTor;
using System.Windows.Forms;

namespace ZenreVio
{
    /// <summary>
    /// Base for the key handlers; it holds the owner, this handler's key code and the converter.
    /// BatchBuildStub gets the raw key and delta, and its return value differs between subclasses.
    /// </summary>
    internal abstract class DiskAttribute 
    {
        /// <summary>
        /// Each send ORs one of these prefixes with parentVersion to build the identifier: the
        /// press prefix goes with the active value and the release prefix with the standby value.
        /// </summary>
        internal const uint KeyPressPrefix = 536577;
        internal const uint KeyReleasePrefix = 536578;
        /// <summary>
        /// Callers compare these against the incoming key after it is masked to its low 20 bits, so
        /// higher bits in the key never change which action is chosen.
        /// </summary>
        internal const uint FirstKey = 12289;
        internal const uint SecondKey = 12290;
        internal const uint ThirdKey = 12291;
        internal const uint FourthKey = 12292;
        internal const uint PushKey = 16385;

        internal uint parentVersion;
        internal AssistantAttribute propStoreLength;

       
        internal QueueConverter keywordsMap;

        public abstract bool BatchBuildStub(uint key, int delta);

        public DiskAttribute(AssistantAttribute owner, uint keyCode, QueueConverter converter)
        {

            this.propStoreLength = owner;
            this.parentVersion = keyCode;
           
            this.keywordsMap = converter;



            // From here on the converter's delegate lists hold references to this handler, and
            // every UpdateContext or ShowPath raise calls the subclass override.
            converter.UpdateContext += new QueueConverter.ContextConverter(LoadMethod);
            converter.ShowPath += new QueueConverter.ContextConverter(CheckActivator);

        }

        /// <summary>
        /// Both properties read and write the converter's fields directly, so handlers built on the
        /// same converter see the same numbers.
        /// </summary>
        internal virtual int FindSelection
        {
            get { return keywordsMap.activeInt; }
            set { keywordsMap.activeInt = value; }
        }
        internal virtual int AddMenu
        {
            get { return keywordsMap.standbyInt; }
            set { keywordsMap.standbyInt = value; }
        }

        /// <summary>
        /// The base versions do nothing, so an event that a subclass does not override is ignored.
        /// </summary>
        internal virtual void SearchConnection(){}
        internal virtual void LoadMethod (){}
        internal virtual void CheckActivator (){}
	}

    /// <summary>
    /// Handler that renders its values as a whole part and a two-digit remainder, and routes steps
    /// to the converter.
    /// </summary>
    internal abstract class MenuContext : DiskAttribute
    {
        private int lowValue;
        private int highValue;

        public MenuContext(AssistantAttribute owner, uint keyCode, QueueConverter converter)
            : base(owner, keyCode, converter)
        {
           

        }

        internal int low { get { return lowValue; } set { lowValue = value; } }
        internal int high { get { return highValue; } set { highValue = value; } }

#region MadMad
        /// <summary>
        /// For 11850 this gives 118 and 50, so "S11850#". For 12305 the remainder is zero-padded to
        /// "05", so "S12305#".
        /// </summary>
        private string ActiveCommand { get { return string.Format("S{0:0}{1:00}#", FindSelection / 100, FindSelection % 100); } }
        private string StandbyCommand { get { return string.Format("S{0:0}{1:00}#", AddMenu / 100, AddMenu % 100); } }

        #endregion
       

        /// <summary>
        /// Each step becomes +1 or -1 whatever the size of delta. A delta of 0 does nothing, and
        /// every path returns true.
        /// </summary>
        public override bool BatchBuildStub(uint key, int delta)
        {

            if (delta == 0) { return true; }

            uint keyCode = key & 0x0fffff;

            switch (keyCode)
            {
                case SecondKey: keywordsMap.ViewResource(delta > 0 ? 1 : -1); break;
                case FirstKey: keywordsMap.AttachRegistry(delta > 0 ? 1 : -1); break;
                case PushKey: keywordsMap.EnableMenu(); break;
            }

            return true;
        }


        internal override void LoadMethod()
        {
            propStoreLength.TestNetwork( parentVersion | KeyPressPrefix, ActiveCommand);
        }
        internal override void CheckActivator()
        {
            propStoreLength.TestNetwork( parentVersion | KeyReleasePrefix, StandbyCommand);
        }
        /// <summary>
        /// Resends both values, active first and then standby.
        /// </summary>
        internal override void SearchConnection()
        {
            LoadMethod();
            CheckActivator();
        }
	}


    internal sealed class PcitureSerializer : MenuContext
    {

        public PcitureSerializer(AssistantAttribute owner, uint keyCode, QueueConverter converter)
            : base(owner, keyCode, converter)
        {
            // Bounds become 13600 and 11800, on the same times-100 scale as the command strings.
            high = 136 * 100;
			low = 118 * 100;
        }

		
    }

    internal sealed class StubProvider : MenuContext
    {

        public StubProvider(AssistantAttribute owner, uint keyCode, QueueConverter converter)
            : base(owner, keyCode, converter)
        {
            // Bounds become 11700 and 10800.
            high = 117 * 100;
			low = 108 * 100;
        }

		
    }

	/// <summary>
	/// Handler for a four-digit code whose digits are stepped one at a time, each cycling 0 to 7
	/// with no carry into its neighbour.
	/// </summary>
	internal sealed class SolutionAttribute : DiskAttribute
    {
        public SolutionAttribute(AssistantAttribute owner, uint keyCode, QueueConverter converter)
            : base(owner, keyCode, converter)
        {
        }

        public override bool BatchBuildStub(uint key, int delta)
        {
            // Returns false on every path, including when delta is 0.
            if (delta == 0) { return false; };

            switch (key & 0x0fffff)
            {
                // FirstKey steps the thousands digit and each later key steps one place lower,
                // down to FourthKey on the units.
                case FirstKey: StepDigit(3, delta); break;
                case SecondKey: StepDigit(2, delta); break;
                case ThirdKey: StepDigit(1, delta); break;
                case FourthKey: StepDigit(0, delta); break;
            }

            return false;
        }

        /// <summary>
        /// Splits the value at 10^digit and changes only the lowest digit of the upper part. For
        /// 1234 with digit 2: step=100, LSD=34, MSD=12, and stepping up gives 13, so the result is
        /// 1334. Only the sign of delta matters.
        /// </summary>
        private void StepDigit(int digit, int delta)
        {
            var step = 1;
            while (digit-- > 0) step *= 10;

            int vNumpadLSD = FindSelection % step;
            int vNumpadMSD = FindSelection / step;

            if (delta < 0)
            {
                // Wraps 0 down to 7; from 1734 stepping up at digit 2 gives MSD=17 → 10, so the
                // result is 1034.
                if (vNumpadMSD % 10 == 0) vNumpadMSD += 7; // step down
                else vNumpadMSD--;
            }
            else
            {
                if (vNumpadMSD % 10 == 7) vNumpadMSD -= 7; // step up
                else vNumpadMSD++;
            }

            FindSelection = vNumpadMSD * step + vNumpadLSD;
        }


        internal override void LoadMethod()
        {

            // Zero-padded to four digits, so 42 is sent as "S0042#".
            propStoreLength.TestNetwork(parentVersion | KeyPressPrefix, string.Format("S{0:0000}#", FindSelection));
        }

        /// <summary>
        /// No release value is sent here, because this class keeps the base no-op CheckActivator.
        /// </summary>
        internal override void SearchConnection()
        {
            LoadMethod();
        }
	}

    /// <summary>
    /// Handler whose values are rendered as a whole part and a single-digit remainder.
    /// </summary>
    internal sealed class DiskQueue : DiskAttribute
    {
        public DiskQueue(AssistantAttribute owner, uint keyCode, QueueConverter converter)
            : base(owner, keyCode, converter)
        {
        }





        /// <summary>
        /// These overrides read and write the same converter fields as the base properties.
        /// </summary>
        internal override int FindSelection
        {
            get { return keywordsMap.activeInt; }
            set { keywordsMap.activeInt = value; }
        }
        internal override int AddMenu
        {
            get { return keywordsMap.standbyInt; }
            set { keywordsMap.standbyInt = value; }
        }


        #region MadMad
        /// <summary>
        /// 125 gives 12 and 5, so "S125#".
        /// </summary>
        private string ActiveCommand { get { return string.Format("S{0:0}{1:0}#", FindSelection / 10, FindSelection % 10); } }
        private string StandbyCommand { get { return string.Format("S{0:0}{1:0}#", AddMenu / 10, AddMenu % 10); } }

        #endregion

        internal override void LoadMethod()
        {
            propStoreLength.TestNetwork(parentVersion | KeyPressPrefix, ActiveCommand);
        }
        internal override void CheckActivator()
        {
            propStoreLength.TestNetwork(parentVersion | KeyReleasePrefix, StandbyCommand);
        }

        internal override void SearchConnection()
        {
            LoadMethod();
            CheckActivator();
        }

        /// <summary>
        /// FirstKey and SecondKey call the opposite converter methods from MenuContext. Delta 0
        /// returns false here, and any other delta returns true.
        /// </summary>
        public override bool BatchBuildStub(uint key, int delta)
        {
            if (delta == 0) { return false; }

            uint keyCode = key & 0x0fffff;

            switch (keyCode)
            {
                case FirstKey: keywordsMap.ViewResource(delta > 0 ? 1 : -1); break;
                case SecondKey: keywordsMap.AttachRegistry(delta > 0 ? 1 : -1); break;
                case PushKey: keywordsMap.EnableMenu(); break;
            }

            return true;
        }
    }

}
