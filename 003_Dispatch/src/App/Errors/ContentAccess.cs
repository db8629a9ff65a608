/*
 * Access flags; UpdatedContent (6) holds the ModifyExistingContent bit plus 4.
 */
namespace App.Errors
{
	[System.Flags]
	internal enum ContentAccess
	{
		None = 0,

		Read = 1,

		ModifyExistingContent = 2,

		UpdatedContent = 6
	}
}
