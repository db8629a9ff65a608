/*
 * Data record built either from an airway, a waypoint and magnetic variation text, or through
 * LoadMethod as a text-only entry.
 */
using CyvoTor;
using BeldaLor;
using ObdeTro;

namespace ZenreVio
{
  public sealed class SolutionLoader
  {
    public Airway keywordsMap;
    public Waypoint dataAvailable;
    public string parentVersion;
    public string propStoreLength;
    public string activePath;
    public int? managerLength;
    public bool parentNames;
    public string generatorAvailable;
    public int namesAvailable;

    public SolutionLoader(Airway useAirway, Waypoint useWaypoint, string mag_var)
    {
      this.keywordsMap = useAirway;
      this.dataAvailable = useWaypoint;
      this.parentVersion = mag_var;
      // managerLength starts unset.
      this.managerLength = new int?();
    }

    public static SolutionLoader LoadMethod(string text, int count)
    {
      // Creates an entry with no airway and no waypoint, with parentNames set true, carrying the
      // given text and count and taking its variation text from MenuItemDesigner.parentVersion.
      return new SolutionLoader(null, null, MenuItemDesigner.parentVersion)
      {
        parentNames = true,
        generatorAvailable = text,
        namesAvailable = count
      };
    }
  }
}
