using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ZenreVio-System")]
[assembly: InternalsVisibleTo("ZenreVio-CDU")]
[assembly: InternalsVisibleTo("ZenreVio-HardwareConnector")]
[assembly: InternalsVisibleTo("ZenreVio-Audio")]
[assembly: InternalsVisibleTo("ZenreVio-Display")]
[assembly: InternalsVisibleTo("ZenreVio-MCP")]
[assembly: InternalsVisibleTo("ZenreVio-Panel")]
[assembly: InternalsVisibleTo("Suite.Tests")]
