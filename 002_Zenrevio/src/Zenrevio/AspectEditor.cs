/*
 * Reads a block of values through the FSUIPC client and, when a data file exists, loads that file
 * as a cloud intensity snapshot that other code can fetch as a report for a position. A single
 * shared instance is kept in a static field: the constructor stores itself there and EditStream
 * creates one on first use. RegisterReference is the polling step that refreshes the block, writes
 * a few values back and reloads the snapshot only when the sync counter changes.
 * DisconnectTextFile and FormatXmlFile read the outcome of the last poll through the
 * reportReceived flag, so they reflect the last RegisterReference call.
 */
using System;
using System.IO;

namespace ZenreVio
{
	internal sealed class AspectEditor
	{
		public AspectEditor()
		{
			AspectEditor.elementHandle = this;
		}

		public static bool FormatXmlFile
		{
			get
			{
				return AspectEditor.EditStream != null && AspectEditor.EditStream.reportReceived;
			}
		}

		public static AspectEditor EditStream
		{
			get
			{
				if (AspectEditor.elementHandle == null)
				{
					AspectEditor.elementHandle = new AspectEditor();
				}
				return AspectEditor.elementHandle;
			}
		}

		/// <summary>
		/// Returns null until a poll has found the data active. After that it returns a new report
		/// pairing the caller's position with the last loaded snapshot, which can still be null if
		/// no file read has succeeded yet.
		/// </summary>
		public ObdeTro.CloudReport DisconnectTextFile(double lat, double lon)
		{
			bool flag = !this.reportReceived;
			ObdeTro.CloudReport result;
			if (flag)
			{
				result = null;
			}
			else
			{
				result = new ObdeTro.CloudReport
				{
					lat = lat,
					lon = lon,
					prerenderedCloudIntensity = this.syncObject
				};
			}
			return result;
		}

		/// <summary>
		/// Returns true only when the data is active and a snapshot is held. The first branch
		/// clears reportReceived whenever the session flag is off, so readers see no data.
		/// </summary>
		public bool RegisterReference()
		{
			bool flag = !BitmapSite.sessionDisposed;
			bool result;
			if (flag)
			{
				BitmapSite.PublishActivity();
				this.reportReceived = false;
				result = false;
			}
			else
			{
				FSUIPC.FSUIPCConnection.Process(NetworkConverter.AttachTemplate(22989));
				bool flag3 = File.Exists(NetworkConverter.AttachTemplate(22996));
				// Data counts as active only when the first offset is non-zero and the file
				// exists. flag5 marks a change from the previous poll, so each log message below
				// is written once per transition rather than on every poll.
				bool flag4 = this.parentVersion.Value != 0 && flag3;
				bool flag5 = this.reportReceived != flag4;
				this.reportReceived = flag4;
				bool flag6 = flag5;
				if (flag6)
				{
					bool flag7 = !flag4 || !flag3;
					if (flag7)
					{
						BeldaLor.Log.log(NetworkConverter.AttachTemplate(23015), ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(23028), flag3 ? "" : NetworkConverter.AttachTemplate(23103)), false);
					}
				}
				bool flag8 = !flag4;
				if (flag8)
				{
					// While inactive, the snapshot is replaced by the value held in SelectionInfo.
					// DisconnectTextFile still returns null here, because reportReceived is false.
					this.syncObject = SelectionInfo.parentVersion;
					result = false;
				}
				else
				{
					bool flag9 = flag5;
					if (flag9)
					{
						BeldaLor.Log.log(NetworkConverter.AttachTemplate(23015), NetworkConverter.AttachTemplate(23216), false);
					}
					// With the FSUIPC client, offset writes are sent on the next Process call for
					// the group, so the values written below go out on the following poll.
					ushort value = this.propStoreLength.Value;
					this.generatorAvailable.Value = 50;
					double[] values = DriveList.instance.RemoveSymbol();
					// The status byte starts at 2 and gets bit 128 when the first element is not
					// 4. For example, 3.0 gives 130, while 4.0 leaves it at 2.
					byte b = 2;
					bool flag10 = (int)values[0] != 4;
					if (flag10)
					{
						b |= 128;
					}
					// The value is scaled by ten and rounded. For example, 1.26 becomes 12.6 and
					// is sent as 13.
					this.namesInitialized.Value = (short)Math.Round(10.0 * values[2]);
					this.childSession.Value = b;
					// An unchanged sync value means the file content is unchanged, so the held
					// snapshot is kept and no file is read.
					bool flag11 = value == AspectEditor.keywordsCount;
					if (flag11)
					{
						result = this.reportReceived;
					}
					else
					{
						// keywordsCount is updated before the read. After a failed read, the same
						// sync value is skipped on later polls until it changes again.
						AspectEditor.keywordsCount = value;
						try
						{
							this.syncObject = new ObdeTro.PrerenderedCloudIntensity
							{
								data = File.ReadAllBytes(NetworkConverter.AttachTemplate(22996)),
								height = this.dataAvailable.Value,
								width = this.keywordsMap.Value,
								pixelsPerMile = 4f,
								trueHeading = this.parentNames.Value,
								sync = value,
								lat = this.activePath.Value,
								lon = this.managerLength.Value
							};
							bool flag12 = flag5;
							if (flag12)
							{
								BeldaLor.Log.log(NetworkConverter.AttachTemplate(23015), NetworkConverter.AttachTemplate(23287), false);
							}
							result = this.reportReceived;
						}
						catch (Exception ex)
						{
							bool flag13 = flag5;
							if (flag13)
							{
								BeldaLor.Log.log(NetworkConverter.AttachTemplate(23015), NetworkConverter.AttachTemplate(23447), ex, false);
							}
							result = false;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Every offset here belongs to the same group, the one that Process refreshes at the start
		/// of RegisterReference.
		/// </summary>
		private FSUIPC.Offset<byte> parentVersion = new FSUIPC.Offset<byte>(NetworkConverter.AttachTemplate(22989), 34304);

		private FSUIPC.Offset<ushort> propStoreLength = new FSUIPC.Offset<ushort>(NetworkConverter.AttachTemplate(22989), 34306);

		private FSUIPC.Offset<short> keywordsMap = new FSUIPC.Offset<short>(NetworkConverter.AttachTemplate(22989), 34308);

		private FSUIPC.Offset<short> dataAvailable = new FSUIPC.Offset<short>(NetworkConverter.AttachTemplate(22989), 34310);

		private FSUIPC.Offset<float> activePath = new FSUIPC.Offset<float>(NetworkConverter.AttachTemplate(22989), 34344);

		private FSUIPC.Offset<float> managerLength = new FSUIPC.Offset<float>(NetworkConverter.AttachTemplate(22989), 34348);

		private FSUIPC.Offset<short> parentNames = new FSUIPC.Offset<short>(NetworkConverter.AttachTemplate(22989), 34352);

		private FSUIPC.Offset<ushort> generatorAvailable = new FSUIPC.Offset<ushort>(NetworkConverter.AttachTemplate(22989), 34332);

		private FSUIPC.Offset<ushort> namesAvailable = new FSUIPC.Offset<ushort>(NetworkConverter.AttachTemplate(22989), 34336);

		private FSUIPC.Offset<short> namesInitialized = new FSUIPC.Offset<short>(NetworkConverter.AttachTemplate(22989), 34334);

		private FSUIPC.Offset<short> pathDisposed = new FSUIPC.Offset<short>(NetworkConverter.AttachTemplate(22989), 34338);

		private FSUIPC.Offset<byte> childSession = new FSUIPC.Offset<byte>(NetworkConverter.AttachTemplate(22989), 34340);

		private FSUIPC.Offset<float> activeMessage = new FSUIPC.Offset<float>(NetworkConverter.AttachTemplate(22989), 34312);

		private FSUIPC.Offset<float> messageHandle = new FSUIPC.Offset<float>(NetworkConverter.AttachTemplate(22989), 34316);

		/// <summary>
		/// This is the last sync value whose file was read. Because it is static, it is shared
		/// across instances.
		/// </summary>
		public static ushort keywordsCount;

		private ObdeTro.PrerenderedCloudIntensity syncObject;

		private bool reportReceived = false;

		private static AspectEditor elementHandle;
	}
}
