/*
 * Models a thrust reverser as an Element that holds its mode, its sleeve objects, its sync-lock
 * power devices, a set of timed and conditional tasks, and per-side fault-check tables keyed by
 * FaultsEnum. Its display-text properties read their status straight from these members. Stow,
 * deploy, unlock and lock progress come from task IsDone flags, lock, power, ground and engine
 * state from IsEnabled, and fault state from a predicate delegate. Status text and the sensor
 * check both come from the inherited StateName. Nested sleeve types implement ISleeveLock, and
 * ModeSelector picks STOW or DEPLOY from a set of elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlteLin;

namespace PrivoLia
{
  internal partial class ThrustReverser : Element
  {
    /// <summary>
    /// Starts as NONE because an enum field defaults to its zero member.
    /// </summary>
    private ModeEnum currentMode;
    private int sleeveIndex;
    private DateTime lastModeChange;
    private ConditionalTrigger trigger;
    private ISleeveLock[] sleeves;
    private Aircraft simContext;
    private Element syncLock;
    private ElectricalDevice leftSyncLockPower;
    private ElectricalDevice rightSyncLockPower;
    private MultiStateSwitch reverseLever;
    private TimedTask stowTask;
    private Element[] elements;
    private PredicateHolder faultPredicate;
    private ModeSelector modeSelector;
    private Element airGround;
    private TimedTask hydIsoValveTask;
    private ConditionalTask deployTask;
    private ConditionalFlag faultFlag;
    private ConditionalTask unlockTask;
    private TimedTask transitTimer;
    private TimedTask deployTimer;
    private TimedTask stowTimer;
    private TimedTask leftSyncLockTask;
    private TimedTask rightSyncLockTask;
    /// <summary>
    /// Maps each fault code to a parameterless check for that side, and rightFaultChecks does the
    /// same for the other side.
    /// </summary>
    internal Dictionary<FaultsEnum, FaultCheck> leftFaultChecks;
    internal Dictionary<FaultsEnum, FaultCheck> rightFaultChecks;
    private Element engineRunning;
    private TimedTask restowTimer;
    private ConditionalTask lockTask;

    /// <summary>
    /// Reads the static feature flag again on every access, with no cached copy.
    /// </summary>
    private bool IsOptionEnabled => FeatureFlags.AnnunciatorSet._sZ0L6u4L3tS7EHmHD3oblEscdcL;

    [DisplayText]
    private bool Stowed => stowTask.IsDone;

    [DisplayText]
    private bool Locked => leftSyncLockPower.IsEnabled();

    [DisplayText]
    private bool SyncLockPower => rightSyncLockPower.IsEnabled();

    [DisplayText]
    private bool SyncLockEngaged => syncLock.IsEnabled();

    [DisplayText]
    private bool HasFault => faultPredicate.Value;

    [DisplayText]
    private bool OnGround => airGround.IsEnabled();

    [DisplayText]
    private bool DeployDone => deployTask.IsDone;

    /// <summary>
    /// Always false, because no condition feeds it.
    /// </summary>
    [DisplayText]
    private bool Inhibited => false;

    [DisplayText]
    private bool UnlockDone => unlockTask.IsDone;

    [DisplayText]
    private bool EngineRunning => engineRunning.IsEnabled();

    [DisplayText]
    private bool LockDone => lockTask.IsDone;

    [DisplayText]
    private string Description => GetStatusText();

    /// <summary>
    /// Returns the inherited StateName unchanged, and Description shows the same text.
    /// </summary>
    public string GetStatusText() => StateName;

    /// <summary>
    /// Uses an exact, case-sensitive comparison, so "Stowed" or "STOWED " gives false.
    /// </summary>
    internal bool CheckSensors() =>
      (StateName == "STOWED");

    internal class Sleeve : Element, ISleeveLock
    {
      protected int sleeveIndex;
      protected int side;

      public bool IsStowed() => stowed;
      public bool IsLockEngaged() => lockEngaged;
      public bool IsUnlocked() => !_kBQHnboubkqvDaHB2eyRxn7sRNG;

      /// <summary>
      /// For example, index 0 and side 0 give "Sleeve 1-L", and any nonzero side gives R.
      /// </summary>
      protected string SleeveName => $"Sleeve {sleeveIndex + 1}-{(side == 0 ? "L" : "R")}";

      protected bool stowed = true;
      protected bool lockEngaged = true;

      /// <summary>
      /// Builds the name from the parameters because sleeveIndex and side are assigned only after
      /// the base constructor returns, so SleeveName would still see zeros here.
      /// </summary>
      internal Sleeve(int v, int w) : base($"Sleeve {v + 1}-{(w == 0 ? "L" : "R")}")
      {
        sleeveIndex = v;
        side = w;
      }

      public void LockSleeve() { }
      public void UnlockSleeve() { }
      public bool IsStowSensorFaulted() => false;
      public bool IsLockSensorFaulted() => false;
    }

    internal class SleeveLockMonitor : Sleeve, ISleeveLock
    {
      internal NetworkElement lockFaultOnUnlock;
      internal NetworkElement lockFaultOnLock;

      internal SleeveLockMonitor(int v, int w) : base(v, w)
      {
        // The sleeve and side are already set here, so for v=1 and w=1 the identifier becomes
        // "2-Sleeve 2-R".
        lockFaultOnUnlock = new NetworkElement($"{SleeveName} T/R sleeve lock does not unlock", null, new CyvoTor.ATA(new short[] { 73 }), $"{SleeveName+"T/R sleeve lock does not unlock"}", "T/R sleeve locked", $"{v + 1}-{SleeveName}", Array.Empty<_Mkk7qW1C9pAqec5fG52v2G6ituc>());
        lockFaultOnLock = new NetworkElement($"{SleeveName} T/R sleeve lock does not lock", null, new CyvoTor.ATA(new short[] { 73 }), $"{SleeveName} T/R sleeve lock does not lock", "T/R sleeve unlocked", $"{v + 1}-{SleeveName}", Array.Empty<_Mkk7qW1C9pAqec5fG52v2G6ituc>());
      }

      public bool IsLockSensorFaulted()
      {
        return false;
      }
    }

    private class PredicateHolder
    {
      private Check check;

      /// <summary>
      /// Invokes the delegate on every read, so the value is live, and a null delegate throws
      /// NullReferenceException.
      /// </summary>
      internal bool Value => check();

      internal PredicateHolder(Check v)
      {
        check = v;
      }

      internal delegate bool Check();
    }

    private class ModeSelector
    {
      private Element[] elements;
      private Condition stowCondition;
      private Condition deployCondition;

      /// <summary>
      /// With elements [off, on] the result is STOW, while all off or an empty array gives DEPLOY;
      /// a null array throws ArgumentNullException.
      /// </summary>
      internal ModeEnum SelectedMode => (elements.Any(x => x.IsEnabled()) == true) ? ModeEnum.STOW : ModeEnum.DEPLOY;

      private ModeEnum lastMode = ModeEnum.STOW;

      internal ModeSelector(Element[] v, Condition w, Condition x)
      {
        stowCondition = w;
        deployCondition = x;
        elements = v;
      }

      internal delegate bool Condition();
    }

    /// <summary>
    /// The explicit values 0 to 7 pair left and right codes for the stow sensor, lock sensor and
    /// sync-lock power, followed by two valve sensor codes.
    /// </summary>
    internal enum FaultsEnum : int
    {
      L_SLEEVE_STOW_SENSOR = 0,
      L_SLEEVE_LOCK_SENSOR = 1,
      R_SLEEVE_STOW_SENSOR = 2,
      R_SLEEVE_LOCK_SENSOR = 3,
      L_SLEEVE_SYNC_LOCK_PWR = 4,
      R_SLEEVE_SYNC_LOCK_PWR = 5,
      HYD_ISO_VALVE_SENSOR = 6,
      DIR_CONT_VALVE_SENSOR = 7,
    }

    private enum ModeEnum
    {
      NONE, STOW, DEPLOY,
    }

    internal delegate bool FaultCheck();

    /// <summary>
    /// Covers only lock control and sensor-fault queries, while the stowed and lock-engaged queries
    /// are members of Sleeve itself.
    /// </summary>
    public interface ISleeveLock
    {
      void LockSleeve();
      void UnlockSleeve();
      bool IsStowSensorFaulted();
      bool IsLockSensorFaulted();
    }
  }
}
