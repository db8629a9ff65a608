/// <summary>
/// Base type whose subclasses attach ElementLink objects as inputs and outputs.
/// </summary>
public abstract class ElementLinkBase
{
    public abstract void ConnectInput(ElementLink link);

    public abstract void ConnectOutput(ElementLink link);
}
