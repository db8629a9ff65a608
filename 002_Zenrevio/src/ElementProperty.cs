/// <summary>
/// A property a failure carries (the failures' constructors take them last; the code names them
/// FailureCondition, FailureEffect, FailureTrigger, FailureDependency and FailureCategory).
/// NetworkElement.FromProperty finds the failure that carries one.
/// </summary>
public class ElementProperty
{
    /// <summary>The failure an instructor's "random" arming option picks from.</summary>
    public static readonly ElementProperty RANDOM = new ElementProperty();
}
