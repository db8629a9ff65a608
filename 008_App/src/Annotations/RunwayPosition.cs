/*
 * Declares runway position designators, NONE being the zero default.
 */
namespace Annotations
{
  internal enum RunwayPosition
  {
    NONE,
    LEFT,
    RIGHT,
    CENTER,
    WATER,
    A,
    B
  }
}
