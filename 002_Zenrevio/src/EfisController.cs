/*
 * Element holding two separate EfisState records, each tracking selected and previous indices,
 * four status flags and a last-update time.
 */
using System;
using AlteLin;

internal class EfisController : Element
{
    private readonly FmsComputer fmsComputer;

    public EfisState[] states = new EfisState[2]
    {
        new EfisState(),
        new EfisState()
    };

    public EfisController(FmsComputer v)
    {
        fmsComputer = v;
    }

    public class EfisState
    {
        public int SelectedIndex;

        public int PreviousIndex;

        public bool IsArmed;

        public bool IsEnabled;

        public bool IsVisible;

        public bool IsActive;

        /// <summary>
        /// Starts at DateTime.MinValue, earlier than any real update time.
        /// </summary>
        public DateTime LastUpdate = DateTime.MinValue;
    }
}
