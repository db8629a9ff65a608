/*
 * Two small holder classes and two delegate types used inside FunctionService. ActivityEventArgs
 * carries a client and its owning service, so an event can drop that client's ViewScope from the
 * service's list. DatabaseQueue carries a route index and the service, so a later call can act on
 * that route and then call SelectControl.
 */
using System;
using CyvoTor;
using ObdeTro;
using System.ServiceModel;
using System.Windows.Forms;

namespace ZenreVio
{
	internal sealed partial class FunctionService : ICDUGlobal, PaneEditor
	{
		private sealed class ActivityEventArgs
		{
            public ICDUClient parentVersion;
            public FunctionService propStoreLength;

            internal void FormatContext(object parentVersion, EventArgs propStoreLength)
			{
				// Only the first matching scope is removed; the break also prevents the loop from
				// skipping the element that shifts into the removed slot.
				for (int index = 0; index < this.propStoreLength.parentVersion.Count; index++)
				{
					ViewScope scope = this.propStoreLength.parentVersion[index];
					if (scope.parentVersion == this.parentVersion)
					{
						this.propStoreLength.parentVersion.RemoveAt(index);
						break;
					}
				}
			}
		}

		private sealed class DatabaseQueue
		{
			public int parentVersion;
			public FunctionService propStoreLength;

			internal void FormatContext()
			{
				propStoreLength.keywordsMap.routes[parentVersion].QuoteImage();
				propStoreLength.SelectControl(NetworkConverter.AttachTemplate(566260));
			}
		}

		private delegate bool ProjectDictionary(double input, bool isNull);

		private delegate string ResourceLayout(string key, string label, string value, string origin);
	}
}
