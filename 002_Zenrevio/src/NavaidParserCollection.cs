/*
 * Keeps a fixed list of two sources, a ParkingManager and an UpdateTask, and picks one for a given
 * path through a delegate fetched from Module1.Invoke.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

public class NavaidParserCollection
{
    /// <summary>
    /// The list is built for each collection instance, in this order.
    /// </summary>
    private readonly List<IStatusReporter2> _sources = new List<IStatusReporter2>
    {
        new ParkingManager(),
        new UpdateTask(),
    };

    public IStatusReporter2 FindSource(string path)
    {
        try
        {
            return ((SourceFinder)Module1.Invoke.Invoke(12651)).Invoke(this, path);
        }
        catch
        {
            throw;
        }
    }

    private delegate IStatusReporter2 SourceFinder(NavaidParserCollection collection, string path);
}
