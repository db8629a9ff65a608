/*
 * Value struct where BatchBuildMethod resets every field, using int.MinValue and null as "unset"
 * markers. CheckActivator stores its value relative to an offset from PackageDictionary that is
 * keyed by dataAvailable. The two fuel helpers turn fuel amounts into time-like quantities through
 * the same PackageDictionary rate.
 */
using CyvoTor;
using BeldaLor;
using System;

namespace ZenreVio
{
  public struct MenuItemTree
  {
    public int parentVersion;
    public Weight? propStoreLength;
    public float keywordsMap;
    public int dataAvailable;
    public Weight? activePath;
    public Weight? managerLength;
    public int parentNames;
    public int generatorAvailable;
    public WindVector namesAvailable;
    public int? namesInitialized;

    /// <summary>
    /// The getter adds InsertNode back to the stored value and rounds; int.MinValue passes through
    /// unchanged in both directions. Example: with InsertNode at 15, setting 20 stores 5, and
    /// reading returns 20.
    /// </summary>
    public int CheckActivator
    {
      get
      {
        if (parentNames != int.MinValue)
          return (int) Math.Round((double) parentNames + InsertNode);
        return int.MinValue;
      }
      set
      {
        this.parentNames = value == int.MinValue ? int.MinValue : (int) Math.Round((double) value - InsertNode);
        // Also stores the difference of the two values after each is converted with toFahrenheit,
        // rounded, so both fields are always written together.
        this.generatorAvailable = value == int.MinValue ? int.MinValue : (int) Math.Round(BeldaLor.util.toFahrenheit((double) value) - BeldaLor.util.toFahrenheit(InsertNode));
      }
    }

    public double InsertNode
    {
      get
      {
        return PackageDictionary.ConnectCommand(dataAvailable);
      }
    }

    public bool SortDeployment
    {
      get
      {
        // True only when dataAvailable is positive, parentVersion is non-negative and both
        // activePath and propStoreLength hold weights.
        return dataAvailable > 0 && (parentVersion >= 0 && activePath.HasValue) && propStoreLength.HasValue;
      }
    }

    /// <summary>
    /// Fuel difference times 60 divided by the rate, then times flow over 3600. Example: a
    /// difference of 10 at rate 5 gives 120, and flow 30 gives 30 × 120 / 3600 = 1.
    /// </summary>
    public double ToggleProject(double fuelOld, double fuelNew, double flow, Weight totalWeight)
    {
      double num1 = fuelNew - fuelOld;
      double num2 = PackageDictionary.GenerateNetwork(fuelOld, totalWeight);
      double num3 = 60.0 * num1 / num2;
      return flow * num3 / 3600.0;
    }

    public double GenerateStream(double fuelOld, Weight totalWeight, double eta)
    {
      double num1 = PackageDictionary.GenerateNetwork(fuelOld, totalWeight);
      // Scales eta by 60/260 before multiplying it by the rate.
      double num2 = 60.0 * eta / 260.0;
      return num1 * num2;
    }

    public void BatchBuildMethod()
    {
      this.parentVersion = -1;
      this.propStoreLength = new Weight?();
      this.managerLength = new Weight?();
      this.parentNames = int.MinValue;
      this.generatorAvailable = int.MinValue;
      this.activePath = new Weight?();
      // keywordsMap resets to 26.2 rather than to zero.
      keywordsMap = 26.2f;
      this.dataAvailable = 0;
      this.namesInitialized = new int?();
    }
  }
}
