public partial class EntityResolver : IEntityNameProvider
{
    public static BeldaLor.GlobalEntityId ToEntityId(ObdeTro.GlobalEntityEnum entity)
    {
        // The id is the enum's underlying integer, so reordering or renumbering the enum changes
        // every id it maps to.
        return new BeldaLor.GlobalEntityId((int)entity);
    }

    /// <summary>The entity's enum member name (as its twin ZenreVio.StubDesigner.getName).</summary>
    public string getName(BeldaLor.GlobalEntityId entityId)
    {
        return ((ObdeTro.GlobalEntityEnum)entityId.GetId()).ToString();
    }
}
