/*
 * Holds one engine's state as a mutable value type: mode, throttle, stage, demand weight, profile,
 * optional target and a nested fuel tank with remaining and uplift weights. Because both are
 * structs, assigning one copies its fields, so edits to a copy's fields do not change the
 * original.
 */
using System;

internal struct EngineState
{
    private EngineModel model;

    public int Mode;

    public float Throttle;

    public int Stage;

    public BeldaLor.Weight? Demand;

    public EngineState.FuelTank Tank;

    public int Index;

    public int Id;

    public Bearing Profile;

    public int? Target;

    public struct FuelTank
    {
        public enum FuelSource
        {
            Plan,
            User,
            FOB,
            Reserves
        }

        private BeldaLor.Weight? planned;

        public BeldaLor.Weight? Remaining;

        public BeldaLor.Weight? Uplift;

        private FuelQuantitySource Source => null;

        private bool HasPlanned => planned.HasValue;

        private bool IsFixed => false;

        /// <summary>
        /// Static, so a single timestamp is shared by every FuelTank rather than kept per tank; it
        /// starts at DateTime.MinValue.
        /// </summary>
        private static DateTime lastUpdate = DateTime.MinValue;
    }
}
