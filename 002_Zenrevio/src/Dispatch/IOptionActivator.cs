/*
 * A single hook that applies options once they have been configured.
 */
namespace Dispatch
{
	internal interface IOptionActivator
	{
		void ActivateOptions();
	}
}
