using System;
using System.IO.Compression;
using System.ServiceModel.Security;
#if NET452
using System.Runtime.Remoting.Messaging;
#elif NETSTANDARD1_3 || NETSTANDARD1_6
#else
using System.Security.Permissions;
using System.Security.Policy;
#endif

namespace Annotations 
    {
    internal interface IConnectionController {
        void Connect(Request request, McpRemoteClient client);
        void Disconnect(ConnectionOptions options);
        void Start();
        void Stop();
        Boolean IsConnected();
        void SetAutoReconnect(Boolean enabled);
        Boolean? TryReconnect(Boolean force);
        }
    }
