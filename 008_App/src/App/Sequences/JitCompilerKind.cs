/*
 * Four compiler kinds; Default is zero and so the value of an unset field.
 */
namespace App.Sequences;
internal enum JitCompilerKind
{
	Default,
	LegacyJit,
	RyuJit,
	Llvm
}
