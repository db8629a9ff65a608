/// <summary>
/// Returns the fixed number given to its constructor as Value and marks itself active as soon as it
/// is created.
/// </summary>
public class ConstantIndicator : Expression
{
    double value;
    public ConstantIndicator(double d)
    {
        value = d;
        IsActive = true;
    }

    internal override double Value
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return value;
        }
    }
}
