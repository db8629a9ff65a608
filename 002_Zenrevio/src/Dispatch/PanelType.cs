/*
 * Panel type codes start at 12 rather than zero, so default(PanelType) matches no member.
 */
namespace Dispatch
{
	internal enum PanelType
	{
		MCP_PRO = 12,
		EFIS = 13
	}
}
