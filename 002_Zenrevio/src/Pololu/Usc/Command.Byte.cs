/*
 * Nested Pololu.Usc.Bytecode namespace holding eight control-flow keywords, GOTO to ELSE.
 */
namespace Pololu.Usc
{
  namespace Bytecode
  {
    internal enum Keyword
    {
      GOTO,
      SUB,
      BEGIN,
      WHILE,
      REPEAT,
      IF,
      ENDIF,
      ELSE
    }
  }
}
