namespace AsyncStateMachines
{
    internal interface INamedNode : IJsonNode
    {
        void ApplyTo(IJsonNode node);

        string FormatName(string name);
    }
}
