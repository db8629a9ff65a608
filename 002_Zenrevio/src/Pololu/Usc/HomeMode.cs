/*
 * Three home modes, Off = 0; the using directive brings the nested Bytecode namespace into scope.
 */
namespace Pololu.Usc
{
  using Bytecode;

  internal enum HomeMode
  {
    Off,
    Ignore,
    Goto
  }
}
