using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dispatch
{
	public class ConnectionSettings
	{
		public string Title;
		public string Subtitle;
		public string Footer;
		public bool IsEnabled;
		public bool ShowBorder;
		public bool AllowResize;
		public string Tooltip;
		public int Width;
		public int Height;
		public int MarginLeft;
		public int MarginTop;
		public string HostAddress = "127.0.0.1";
		public int PortNumber = 8082;
		public Font PrimaryFont;
		public Font SecondaryFont;
		public bool AutoConnect = true;
		public bool EnableLogging = true;
		public bool IsVisible;
		public bool IsLocked;
		public bool IsDirty;
		public Point Origin = Point.Empty;
		public int Priority;
		public string ProfileName;
		public bool IsSelected;
		public int Sequence;
		public Color SmallTextColor = Color.White;
		/// <summary>
		/// Small and large text colours both start as white.
		/// </summary>
		public Color LargeTextColor = Color.White;
		public bool UseDarkTheme;
		public bool ShowHeader;
		public bool ShowStatusBar = true;
		public bool ShowFooter;
		public bool AutoScroll;
		public bool ShowToolbar = true;
		public bool IsReadOnly;
		/// <summary>
		/// Line and letter spacing start at the same value, 16.35, so a change to one does not
		/// carry over to the other.
		/// </summary>
		public float LineSpacing = 16.35f;
		public float LetterSpacing = 16.35f;
		public string Label;
		public int Index;
		public string Key;

		public int Offset;

		public int? OptionalId;
		public bool isPowerOn;
		public bool IsTemporary;
		public string SecondaryHost;
		public int KeyboardLayout;
		public bool HandshakeEnabled;
		public string PrimaryHint;
		public bool HexSend;
		public string Terminator;
		public string DeviceName;

		private delegate string TitleGetter(ConnectionSettings p0);

		private delegate string HintGetter(ConnectionSettings p0);

		private delegate string SummaryGetter(ConnectionSettings p0);

		private delegate string NoteGetter(ConnectionSettings p0);

		private delegate ConnectionSettings SettingsFactory();

		private delegate void SettingsApplier(ConnectionSettings p0);

		private delegate void SettingsSaver(ConnectionSettings p0);

		private delegate void SettingsBinder(ConnectionSettings p0, SerialSettingsForm p1);

		private delegate void SettingsRefresher(ConnectionSettings p0);

		public string ResolvedTitle
		{
			get
			{
				try
				{
					// The getter is fetched from Module1.Invoke by the number 288 and cast to
					// TitleGetter; if that entry holds another delegate type, the cast throws
					// InvalidCastException here.
					return ((TitleGetter)Module1.Invoke.Invoke(288))(this);
				}
				catch
				{
					// A bare throw rethrows the original exception with its stack trace intact;
					// every member in this class rethrows this way and handles nothing.
					throw;
				}
			}
		}

		public string ResolvedHint
		{
			get
			{
				try
				{
					return ((HintGetter)Module1.Invoke.Invoke(289))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		public string ResolvedSummary
		{
			get
			{
				try
				{
					return ((SummaryGetter)Module1.Invoke.Invoke(290))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		public string ResolvedNote
		{
			get
			{
				try
				{
					return ((NoteGetter)Module1.Invoke.Invoke(291))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		public static ConnectionSettings CreateDefault()
		{
			try
			{
				return ((SettingsFactory)Module1.Invoke.Invoke(292))();
			}
			catch
			{
				throw;
			}
		}

		internal static void ApplyDefaults(ConnectionSettings j)
		{
			try
			{
				((SettingsApplier)Module1.Invoke.Invoke(293))(j);
			}
			catch
			{
				throw;
			}
		}

		internal static void SaveTo(ConnectionSettings j)
		{
			try
			{
				((SettingsSaver)Module1.Invoke.Invoke(294))(j);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Passes this instance together with the form to the binder delegate, entry 295.
		/// </summary>
		public void BindToForm(SerialSettingsForm j)
		{
			try
			{
				((SettingsBinder)Module1.Invoke.Invoke(295))(this, j);
			}
			catch
			{
				throw;
			}
		}

		public void Refresh()
		{
			try
			{
				((SettingsRefresher)Module1.Invoke.Invoke(296))(this);
			}
			catch
			{
				throw;
			}
		}
	}
}
