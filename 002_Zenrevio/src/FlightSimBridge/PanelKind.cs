/*
 * Panel identifiers with the fixed codes 12 and 13.
 */
namespace FlightSimBridge;

internal enum PanelKind {
  MCP_PRO = 12,

  EFIS = 13,
}
