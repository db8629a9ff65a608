internal class ElectricalSystem : LabeledItem
{
    /// <summary>
    /// The label is always "Electrical"; callers cannot supply a name.
    /// </summary>
    public ElectricalSystem()
        : base("Electrical")
    {
    }
}
