/// <summary>A selector whose positions an indicator bus entry refers to by index.</summary>
public interface IIndexSelectable
{
}
