/*
 * Six comparison operators, each carrying its symbol in a Description attribute that can be read
 * back through reflection.
 */
using System.ComponentModel;

namespace FlightSimBridge;

internal enum ComparisonOperator 
{
  [Description(">")] GreaterThan,
  [Description(">=")] GreaterThanOrEqualTo,
  [Description("<")] LesserThan,
  [Description("<=")] LesserThanOrEqualTo,
  [Description("=")] EqualTo,
  [Description("!=")] NotEqualTo,
}
