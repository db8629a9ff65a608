/*
 * Ways to case names; AsIs is zero, so it is the default.
 */
namespace Annotations {
    internal enum NameCaseStyle {
        AsIs,
        CamelCase,
        LowerCase,
        PascalCase
    }
}
