/*
 * Steps through one AspectInvoker's weather preset, one DetachPciture call at a time, applying it
 * to PathTree.EditClient. The first call chooses by preset type: Global and Theme apply at once
 * and finish, while Local enters a loading state that inserts one keywordsMap entry per later
 * call. Once finished, further calls do nothing.
 */
using GalveVio;
using System;

namespace ZenreVio {
        internal sealed class NetworkQueue {
		/// <summary>
		/// Index of the next keywordsMap entry to insert while loading.
		/// </summary>
		private int selectionStart;
		private AspectInvoker dataAvailable;
                /// <summary>
                /// Starts at initial, the enum's default value.
                /// </summary>
                private NetworkQueue.WeatherLoaderStateEnum hexFile;

                internal NetworkQueue(AspectInvoker weatherLoader) {
			this.dataAvailable = weatherLoader;
		}

                internal void DetachPciture() {
			switch (hexFile) {
			case NetworkQueue.WeatherLoaderStateEnum.initial:
					switch (this.dataAvailable.propStoreLength) {
					case AspectInvoker.WeatherPresetTypeEnum.Global:
						// Global reads index 0 with no check, so it needs keywordsMap to hold at
						// least one entry.
						PathTree.EditClient.InsertPath(this.dataAvailable.keywordsMap[0]);
						this.hexFile = NetworkQueue.WeatherLoaderStateEnum.finished;
						break;
					case AspectInvoker.WeatherPresetTypeEnum.Local:
							// Local inserts nothing on this call; loading starts from index 0 on
							// the next call.
							this.hexFile = NetworkQueue.WeatherLoaderStateEnum.loading;
							this.selectionStart = 0;
							break;
					case AspectInvoker.WeatherPresetTypeEnum.Theme:
						PathTree.EditClient.RebuildBuilder(this.dataAvailable.dataAvailable);
						this.hexFile = NetworkQueue.WeatherLoaderStateEnum.finished;
						break;
					default:
						break;
					}
					break;
			case NetworkQueue.WeatherLoaderStateEnum.loading:
					// With three entries, calls two to four insert indexes 0 to 2 and call five
					// sets finished.
					if (this.selectionStart < this.dataAvailable.keywordsMap.Count) {
						PathTree.EditClient.InsertPath(this.dataAvailable.keywordsMap[this.selectionStart++]);
					}
					else {
						this.hexFile = NetworkQueue.WeatherLoaderStateEnum.finished;
					}
					break;
			case NetworkQueue.WeatherLoaderStateEnum.finished:
					break;
			default:
					break;
			}
		}

                private enum WeatherLoaderStateEnum {
                        initial,
                        loading,
			finished,
		}
	}
}
