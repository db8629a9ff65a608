/*
 * Comparison operators, each tagged with a Description attribute holding its textual symbol, which
 * can be read back by reflection through DescriptionAttribute.
 */
using System.ComponentModel;

namespace Dispatch
{
    enum ComparisonOperator
    {
        [Description(">")]
        GreaterThan,
        [Description(">=")]
        GreaterThanOrEqualTo,

        [Description("<")]
        LesserThan,
        [Description("<=")]
        LesserThanOrEqualTo,

        [Description("=")]
        EqualTo,
        [Description("!=")]
        NotEqualTo
    }
}
