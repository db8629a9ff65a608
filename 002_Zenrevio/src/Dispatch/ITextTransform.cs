/*
 * Text transform with Encode and Decode, plus a Reset method.
 */
namespace Dispatch
{
	internal interface ITextTransform
	{
		void Reset();

		string Encode(string text);

		string Decode(string text);
	}
}
