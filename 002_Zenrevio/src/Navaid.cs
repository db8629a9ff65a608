/*
 * Represents a navaid with its identifier, name, airport, frequency text, optional channel and
 * kind. DefaultComparer supplies an IComparer that passes each comparison to a delegate looked up
 * through Module1.Invoke.
 */
using System;
using System.Collections.Generic;

public class Navaid
{
    public byte Category;
    public string Identifier;
    public string Name;
    public string AirportIcao;
    public string Frequency;
    public int? Channel;
    public NavaidKind Kind;
    public short Altitude;
    public float Declination;

    /// <summary>
    /// This depends only on a leading "R" in Identifier, not on Kind. It throws if Identifier is
    /// null, and the culture-sensitive StartsWith overload is used.
    /// </summary>
    public bool IsRnav { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => Identifier.StartsWith("R"); }

    public Navaid(string identifier, byte category, string name, string airportIcao, string frequency, NavaidKind kind, int? channel = null)
    {
        Category = category;
        Identifier = identifier;
        Name = name;
        AirportIcao = airportIcao;
        Frequency = frequency;
        Kind = kind;
        Channel = channel;
    }

    /// <summary>
    /// One shared comparer instance is held in a public static field that is not readonly.
    /// </summary>
    public static IComparer<Navaid> DefaultComparer =
        new NavaidComparer();

    private class NavaidComparer : IComparer<Navaid>
    {
        public int Compare(Navaid x,
            Navaid y)
        {
            try
            {
                // The comparer passes itself, along with both navaids, to the delegate.
                return ((CompareFunc)Module1.Invoke.Invoke(12644)).Invoke(this, x, y);
            }
            catch
            {
                throw;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NavaidComparer()
        {
        }

        private delegate int CompareFunc(NavaidComparer comparer, Navaid x, Navaid y);
    }

    public enum NavaidKind
    {
        ILS,
        Loc,
        VOR,
        DME,
        Visual,
        Unknown,
        RNAV,
    }
}
