/*
 * Gets and sets named members on a target object, formats values, and tests whether two objects
 * match.
 */
namespace AircraftSystems {
    public interface IDynamicAccessor {
        object GetMember(object target, string name);
        string FormatValue(object target, object value);
        bool IsMatch(object left, object right);
        void SetMember(object target, string name, object value);
    }
}
