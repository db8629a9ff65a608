/*
 * Builds a paired captain and first-officer control: each side gets an analog input over 0 to
 * 1024, an optional Off/On switch and a section that wraps both and holds labelled positions. The
 * constructor must create inputs and switches first, because each section takes them as
 * constructor arguments. It then adds the same low, optional centre and high items to both sides.
 * CaptainValue reads the captain side back through captainSection's members.
 */
using System.Runtime.CompilerServices;

namespace AircraftSystems
{
    internal class CockpitPanel
    {
        /// <summary>
        /// Mirrors the hasCenter constructor argument.
        /// </summary>
        bool centerEnabled;

        CockpitSection captainSection,
                       foSection;

        MultiPositionSwitch captainSwitch,
                            foSwitch;

        CockpitInput captainInput,
                     foInput;


        /// <summary>
        /// The getter goes through captainSection on every read rather than caching a value.
        /// </summary>
        public int CaptainValue
        {
            // NoInlining stops the JIT from inlining this getter into its callers.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => captainSection._emYLueWDr65QmEGHLKaRxspuxB._F3rFaZarlnkVuzkRcT9eVB3HOyf();
        }



        /// <summary>
        /// These are cast to int for the item values: 1024 for the high item and 512 for the centre
        /// item, which is half the 0 to 1024 input range.
        /// </summary>
        double maxValue = 1024d;
        double centerValue = 512d;

        public CockpitPanel(string name,
            string lowLabel, string highLabel,
            ObdeTro.GlobalEntityEnum captainEntity,
            ObdeTro.GlobalEntityEnum foEntity,
            ObdeTro.GlobalEntityEnum? captainSwitchEntity,
            ObdeTro.GlobalEntityEnum? foSwitchEntity,
            bool hasCenter = true)
        {
            centerEnabled = hasCenter;

            // The input range of 0 to 1024 matches maxValue, so the high item at (int)maxValue
            // sits at the top of the input's range.
            captainInput = new CockpitInput(name + " captain input", AnnunciatorPanel._80fs1nLgnAn15CeCG47ujsBwCro,
                EntityLookup._7SPlZISVluboo9B21owfloDCMaI(captainEntity), 0, 1024, true, true);

            foInput = new CockpitInput(name + " F/O input", AnnunciatorPanel._80fs1nLgnAn15CeCG47ujsBwCro,
                EntityLookup._7SPlZISVluboo9B21owfloDCMaI(foEntity), 0, 1024, true, true);


            // When the switch entity is null, that side's switch stays null, and the section
            // receives that null unchanged.
            captainSwitch = captainSwitchEntity != null ? new MultiPositionSwitch(name + " captain switch input", EntityLookup._7SPlZISVluboo9B21owfloDCMaI(captainSwitchEntity.Value), AnnunciatorPanel._80fs1nLgnAn15CeCG47ujsBwCro, "Off", "On") : null;
            foSwitch = foSwitchEntity != null ? new MultiPositionSwitch(name + " F/O switch input", EntityLookup._7SPlZISVluboo9B21owfloDCMaI(foSwitchEntity.Value), AnnunciatorPanel._80fs1nLgnAn15CeCG47ujsBwCro, "Off", "On") : null;


            // The fourth section argument is null on both sides.
            captainSection = new CockpitSection(name + " captain",
                AnnunciatorPanel._80fs1nLgnAn15CeCG47ujsBwCro,
                captainInput,
                null, captainSwitch);

            foSection = new CockpitSection(name + " F/O",
                AnnunciatorPanel._80fs1nLgnAn15CeCG47ujsBwCro,
                foInput,
                null, foSwitch);


            // Items are added in the order low, centre, high. With hasCenter false, each side gets
            // just two items, at 0 and 1024, and only the centre item sets the third flag.
            captainSection._hIqAKXj1MuEn7CqIDcxitmCwdtD(new CockpitSection.SectionItem() { _0MO2IiRGizCsy1IdyF9SOWXbaJP = lowLabel, _eziFrEyIqj3MVMm2ORu5uYiiVK = 0 });
            if (hasCenter)
                captainSection._hIqAKXj1MuEn7CqIDcxitmCwdtD(new CockpitSection.SectionItem()
                {
                    _0MO2IiRGizCsy1IdyF9SOWXbaJP = "Center",
                    _eziFrEyIqj3MVMm2ORu5uYiiVK = (int)centerValue,
                    _yrEjasMieAy7uR17BKiNOwjlFGq = true
                });
            captainSection._hIqAKXj1MuEn7CqIDcxitmCwdtD(new CockpitSection.SectionItem() { _0MO2IiRGizCsy1IdyF9SOWXbaJP = highLabel, _eziFrEyIqj3MVMm2ORu5uYiiVK = (int)maxValue });

            // The F/O side repeats the captain's sequence, so both sides end up with identical
            // items.
            foSection._hIqAKXj1MuEn7CqIDcxitmCwdtD(new CockpitSection.SectionItem() { _0MO2IiRGizCsy1IdyF9SOWXbaJP = lowLabel, _eziFrEyIqj3MVMm2ORu5uYiiVK = 0 });
            if (hasCenter)
                foSection._hIqAKXj1MuEn7CqIDcxitmCwdtD(new CockpitSection.SectionItem()
                {
                    _0MO2IiRGizCsy1IdyF9SOWXbaJP = "Center",
                    _eziFrEyIqj3MVMm2ORu5uYiiVK = (int)centerValue,
                    _yrEjasMieAy7uR17BKiNOwjlFGq = true
                });
            foSection._hIqAKXj1MuEn7CqIDcxitmCwdtD(new CockpitSection.SectionItem() { _0MO2IiRGizCsy1IdyF9SOWXbaJP = highLabel, _eziFrEyIqj3MVMm2ORu5uYiiVK = (int)maxValue });
        }
    }
}
