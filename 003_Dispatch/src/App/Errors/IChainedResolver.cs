/*
 * SetNext links a following resolver; Resolve maps one string to another.
 */
namespace App.Errors
{
	internal interface IChainedResolver : _KbCHTAXSZuOGpngB73rmyFmpBVP
	{
		void SetNext(_KbCHTAXSZuOGpngB73rmyFmpBVP next);

		string Resolve(string value);
	}
}
