/*
 * Adds to the codec a UDP client subclass whose socket is set for broadcast without routing, a
 * support check that returns true, a status query that forwards to ApplyOption with GetStatus, and
 * a nested helper holding string defaults and an XML picture holder. The two static fields have
 * one copy shared by every BufferCodec instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace App.Codec
{
	internal partial class BufferCodec : IBufferCodec
	{
		private static int instanceCounter = 0;
		private static List<DeviceHandle> openHandles = new List<DeviceHandle>();

		/// <summary>
		/// Broadcast must be enabled before sending to a broadcast address, or the send fails;
		/// DontRoute keeps traffic on directly attached networks instead of using routing tables.
		/// </summary>
		private class ReceiveBuffer : UdpClient
		{
			public ReceiveBuffer()
			{
				var client = Client;
				client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
				client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute, 1);
			}

			/// <summary>
			/// Binding to p0 happens in the base constructor, before the options are set, so the
			/// socket receives on that endpoint.
			/// </summary>
			public ReceiveBuffer(IPEndPoint p0) : base(p0)
			{
				var client = Client;
				client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
				client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute, 1);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool IsSupported()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool QueryStatus(IntPtr handle)
		{
			// The caller gets only the bool that ApplyOption returns for GetStatus.
			return ApplyOption(handle, DeviceOption.GetStatus);
		}

		public class NetworkHelper
		{
			/// <summary>
			/// Public fields with initializers, so each new instance starts with these defaults and
			/// XmlSerializer can read and write every field.
			/// </summary>
			public class HelperOptions
			{
				public bool FlagA;
				public bool FlagB;
				public string CompanyName = "ObmeMex";
				public string WebsiteUrl = "http://www.vendor.example/";
				public string SupportHost = "support.vendor.example";
				public string ProductFamily = "PoKeys";
				public string Name55 = "PoKeys55";
				public string Name56 = "PoKeys56";
				public string Name56U = "PoKeys56U";
				public string Name56E = "PoKeys56E";
				public string Name57U = "PoKeys57U";
				public string Name57UTest = "PoKeys57Utest";
				public string Name57E = "PoKeys57E";
				public string Name57Cnc = "PoKeys57CNC";
				public string Name57CncDb25 = "PoKeys57CNCdb25";
				public string PlcName = "PoPLC";
				public string Plc57NgName = "PoPLC57NG";
				public string TLog27Name = "PoTLog27";
				public string TLog27UName = "PoTLog27U";
				public string TLog27EName = "PoTLog27E";
				public string Copyright = "Copyright ObmeMex 2016";
				public bool UseDefaults = true;
				/// <summary>
				/// Left null until assigned.
				/// </summary>
				public PictureData Picture;
			}

			[XmlRoot("picture")]
			public class PictureData
			{
				private System.Drawing.Bitmap bitmap;
				/// <summary>
				/// XmlIgnore stops XmlSerializer from trying to serialize the Bitmap, so the image
				/// is not written into the picture element.
				/// </summary>
				[XmlIgnore]
				public System.Drawing.Bitmap Image
				{
					[MethodImpl(MethodImplOptions.NoInlining)]
					get => bitmap;
					[MethodImpl(MethodImplOptions.NoInlining)]
					set => bitmap = value;
				}

				/// <summary>
				/// XmlSerializer needs this public parameterless constructor to create PictureData
				/// while deserializing.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				public PictureData()
				{
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public NetworkHelper()
			{
			}
		}
	}
}
