/*
 * AttachTemplate asks a stored delegate for a task that produces a ServerManager for an optional
 * date. DiskService is the state machine behind that work and holds the state number, the task
 * builder, the owning loader, the date argument, an HttpClient, and awaiters for an HTTP response
 * and an ActionAttribute.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace ZenreVio.Core
{
    internal sealed class FormLoader
    {
        private readonly StubFactory parentVersion;

        public FormLoader(StubFactory parentVersion = null)
        {
            this.parentVersion = parentVersion;
        }

        public Task<ServerManager> AttachTemplate(DateTime? parentVersion)
        {
            return PartitionOptions.parentVersion.Invoke(this, parentVersion);
        }

        internal struct DiskService : IAsyncStateMachine
        {
            public int parentVersion;

            public AsyncTaskMethodBuilder<ServerManager> propStoreLength;

            public FormLoader keywordsMap;

            public DateTime? dataAvailable;

            private ServerManager activePath;

            private HttpClient managerLength;

            private TaskAwaiter<HttpResponseMessage> parentNames;

            private ServerManager generatorAvailable;

            private TaskAwaiter<ActionAttribute> namesAvailable;

            void IAsyncStateMachine.MoveNext()
            {
                // The struct is passed by ref so the delegate advances this struct's own fields. A
                // copy would lose the state between resumptions.
                ConditionDesigner.parentVersion.Invoke(ref this);
            }

            [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
                MenuItemList.parentVersion.Invoke(ref this, stateMachine);
            }
        }
    }
}
