/*
 * An exception that carries two release dates; its text reports the last date updates are allowed
 * until and the current version's date.
 */
using System;
using System.Linq;

namespace ZenreVio
{
    sealed class ClientManager : Exception
    {
        public DateTime LastAllowedReleaseDate { get; set; }
        public DateTime CurrentReleaseDate { get; set; }
        public override string ToString()
        {
            // ToShortDateString follows the current culture, so the date format varies by machine.
            return $"You can only update this software because of our use of proprietary software from FTDI, you can update until {LastAllowedReleaseDate.ToShortDateString()} but your current version is from {CurrentReleaseDate.ToShortDateString()}";
        }
    }
}
