/*
 * Three options, with Replace as zero and so the default value.
 */
namespace App.Sequences;
internal enum DecodeErrorAction
{
	Replace,
	Ignore,
	Error
}
