/*
 * Links a menu panel to a remote CDU connection. The constructor takes the secondary host from the
 * settings and the port from their Offset value, routes the panel's scroll, change, refresh, open,
 * close and reset events to private methods, and then starts a background thread that runs
 * ReceiveLoop. Key codes become CDUKey values through the static KeyMap table. Nearly every method
 * does its work the same way: it fetches a handler from Module1.Invoke by a fixed number, casts it
 * to a matching delegate type and calls it with this plus its own arguments. Those handlers share
 * state such as _isConnected only through this instance.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Timers;
using System.Threading;
using System.Runtime.Remoting.Messaging;
using System.Management;
using ObdeTro;
using Timer = System.Timers.Timer;

namespace Dispatch
{
	internal class CduRemoteClient2
	{
		/// <summary>
		/// Only reads and writes _isConnected. NoInlining on both accessors stops the JIT from
		/// folding them into callers, so every access stays a real call.
		/// </summary>
		public bool IsConnected
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _isConnected;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_isConnected = value;
			}
		}

		private delegate void ResetHandler(CduRemoteClient2 @this);
		private delegate void PollHandler(CduRemoteClient2 @this);
		private delegate void RenderHandler(CduRemoteClient2 @this, CduPage.PathNode node, StringBuilder builder);
		private delegate string TranslateHandler(CduRemoteClient2 @this, string text);
		private delegate string LabelHandler(CduRemoteClient2 @this, CduPage.PathNode node);
		private delegate string PadHandler(CduRemoteClient2 @this, string text, string other, bool flag);
		private delegate void RefreshHandler(CduRemoteClient2 @this);
		private delegate void PageHandler(CduRemoteClient2 @this);
		private delegate void FrameHandler(CduRemoteClient2 @this);
		private delegate void ReconnectHandler(CduRemoteClient2 @this);
		private delegate void KeySendHandler(CduRemoteClient2 @this, int keyCode);
		private delegate void KeyInputHandler(CduRemoteClient2 @this);
		private delegate void CommandHandler(CduRemoteClient2 @this, string text);
		private delegate void AcceptHandler(CduRemoteClient2 @this, TcpClient client);
		private delegate string ReadHandler(CduRemoteClient2 @this);
		private delegate void ProcessHandler(CduRemoteClient2 @this);
		private delegate void MessageHandler(CduRemoteClient2 @this, string text);
		private delegate void ReceiveHandler(CduRemoteClient2 @this);

		private string _host;
		/// <summary>
		/// Set from settings.Offset in the constructor.
		/// </summary>
		private int _port;
		private Thread _listenerThread;
		private Thread _receiveThread;
		private TcpClient _client;
		private StreamWriter _writer;
		private MenuPanel _menuPanel;
		private bool _isConnected;
		private bool _stopping;
		private int _brightness;

		private List<char> _pendingKeys = new List<char>();
		/// <summary>
		/// Maps an integer key code to a CDUKey. For example, 9 and 10 give CLEAR and DEL, 32, 43,
		/// 46 and 47 give plain characters, and 128 through 155, with no entry at 133, give page,
		/// function and line-select keys.
		/// </summary>
		private static Dictionary<int, CDUKey> KeyMap = new Dictionary<int, CDUKey>
		{
			{
				9,
				new CDUKey(CDUKey.CDUKeyEnum.CLEAR)
			},
			{
				10,
				new CDUKey(CDUKey.CDUKeyEnum.DEL)
			},
			{
				32,
				new CDUKey(CDUKey.CDUKeyEnum.NormalKey, ' ')
			},
			{
				43,
				new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '-')
			},
			{
				46,
				new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '.')
			},
			{
				47,
				new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '/')
			},
			{
				128,
				new CDUKey(CDUKey.CDUKeyEnum.INIT_REF)
			},
			{
				129,
				new CDUKey(CDUKey.CDUKeyEnum.RTE)
			},
			{
				130,
				new CDUKey(CDUKey.CDUKeyEnum.CLB)
			},
			{
				131,
				new CDUKey(CDUKey.CDUKeyEnum.CRZ)
			},
			{
				132,
				new CDUKey(CDUKey.CDUKeyEnum.DES)
			},
			{
				134,
				new CDUKey(CDUKey.CDUKeyEnum.MENU)
			},
			{
				135,
				new CDUKey(CDUKey.CDUKeyEnum.LEGS)
			},
			{
				136,
				new CDUKey(CDUKey.CDUKeyEnum.DEP_ARR)
			},
			{
				137,
				new CDUKey(CDUKey.CDUKeyEnum.HOLD)
			},
			{
				138,
				new CDUKey(CDUKey.CDUKeyEnum.PROG)
			},
			{
				139,
				new CDUKey(CDUKey.CDUKeyEnum.EXEC)
			},
			{
				140,
				new CDUKey(CDUKey.CDUKeyEnum.N1)
			},
			{
				141,
				new CDUKey(CDUKey.CDUKeyEnum.FIX)
			},
			{
				142,
				new CDUKey(CDUKey.CDUKeyEnum.PREV)
			},
			{
				143,
				new CDUKey(CDUKey.CDUKeyEnum.NEXT)
			},
			{
				144,
				new CDUKey(CDUKey.CDUKeyEnum.LSK1)
			},
			{
				145,
				new CDUKey(CDUKey.CDUKeyEnum.LSK2)
			},
			{
				146,
				new CDUKey(CDUKey.CDUKeyEnum.LSK3)
			},
			{
				147,
				new CDUKey(CDUKey.CDUKeyEnum.LSK4)
			},
			{
				148,
				new CDUKey(CDUKey.CDUKeyEnum.LSK5)
			},
			{
				149,
				new CDUKey(CDUKey.CDUKeyEnum.LSK6)
			},
			{
				150,
				new CDUKey(CDUKey.CDUKeyEnum.RSK1)
			},
			{
				151,
				new CDUKey(CDUKey.CDUKeyEnum.RSK2)
			},
			{
				152,
				new CDUKey(CDUKey.CDUKeyEnum.RSK3)
			},
			{
				153,
				new CDUKey(CDUKey.CDUKeyEnum.RSK4)
			},
			{
				154,
				new CDUKey(CDUKey.CDUKeyEnum.RSK5)
			},
			{
				155,
				new CDUKey(CDUKey.CDUKeyEnum.RSK6)
			}
		};

		/// <summary>
		/// Adds letters and digits under their own character codes, so 'A' is stored at 65 and '0'
		/// at 48. It runs once, after the field initializer above. Its indexer assignments replace
		/// any existing entry where Add would throw.
		/// </summary>
		static CduRemoteClient2()
		{
			for (char letter = 'A'; letter <= 'Z'; letter++)
			{
				KeyMap[(int)letter] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, letter);
			}
			for (char digit = '0'; digit <= '9'; digit++)
			{
				KeyMap[(int)digit] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, digit);
			}
		}

		/// <summary>
		/// Two-character tags, each an @ followed by one letter.
		/// </summary>
		private string _tagBrightness = "@b";
		private string _tagScreen = "@s";
		private string _tagGet = "@g";
		private string _tagWrite = "@w";
		private string _tagClear = "@c";
		private string _tagMenu = "@m";
		private string _tagRefresh = "@r";
		private string _tagCommand = "@c";
		private string _tagAck = "@a";
		private string _tagInit = "@i";
		private string _tagNext = "@n";

		private Dictionary<CDUKey.CDUKeyEnum, DateTime> _lastKeyPress = new Dictionary<CDUKey.CDUKeyEnum, DateTime>();

		/// <summary>
		/// The order matters: fields and event wiring come first, and the receive thread starts
		/// last.
		/// </summary>
		internal CduRemoteClient2(ConnectionSettings settings, MenuPanel menuPanel)
		{
			_host = settings.SecondaryHost;
			_port = settings.Offset;
			_menuPanel = menuPanel;
			IsConnected = false;
			// Scroll, change and refresh all go to HandleInput, while open, close and reset each
			// get their own method.
			menuPanel.Scrolled += new MenuPanel.ChangeHandler(HandleInput);
			menuPanel.Changed += new MenuPanel.ChangeHandler(HandleInput);
			menuPanel.Refreshed += new MenuPanel.ChangeHandler(HandleInput);
			menuPanel.Opened += new MenuPanel.ChangeHandler(ShowPage);
			menuPanel.Closed += new MenuPanel.ChangeHandler(RefreshDisplay);
			menuPanel.ResetRequested += new MenuPanel.ChangeHandler(Reset);
			// A background thread does not keep the process alive on exit. It is started only
			// after host, port and panel are set, so ReceiveLoop sees them.
			_receiveThread = new Thread(new ThreadStart(ReceiveLoop));
			_receiveThread.IsBackground = true;
			_receiveThread.Start();
		}

		private void Reset()
		{
			// Fetches handler 393 from Module1.Invoke, casts it to ResetHandler and calls it with
			// this. The catch only rethrows, so exceptions reach the caller unchanged with their
			// stack trace kept. Every method below follows this pattern with its own number and
			// delegate type.
			try
			{
				((ResetHandler)Module1.Invoke.Invoke(393)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}
		private void Poll()
		{
			try
			{
				((PollHandler)Module1.Invoke.Invoke(394)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}
		private void Render(CduPage.PathNode node, StringBuilder builder)
		{
			try
			{
				((RenderHandler)Module1.Invoke.Invoke(395)).Invoke(this, node, builder);
			}
			catch
			{
				throw;
			}
		}
		private string Translate(string text)
		{
			try
			{
				// The result comes straight from the fetched handler, with nothing added here.
				return ((TranslateHandler)Module1.Invoke.Invoke(396)).Invoke(this, text);
			}
			catch
			{
				throw;
			}
		}
		private string GetLabel(CduPage.PathNode node)
		{
			try
			{
				return ((LabelHandler)Module1.Invoke.Invoke(397)).Invoke(this, node);
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Passes both strings and the flag through unchanged, so their meaning rests entirely with
		/// the handler.
		/// </summary>
		private string Pad(string text, string other, bool flag)
		{
			try
			{
				return ((PadHandler)Module1.Invoke.Invoke(398)).Invoke(this, text, other, flag);
			}
			catch
			{
				throw;
			}
		}
		private void RefreshDisplay()
		{
			try
			{
				((RefreshHandler)Module1.Invoke.Invoke(399)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}
		private void ShowPage()
		{
			try
			{
				((PageHandler)Module1.Invoke.Invoke(400)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// The only method here with its own body: it hands the fixed text RdTr to SendCommand, so
		/// it does whatever SendCommand does with the connection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendRdTrCommand()
		{
			SendCommand("RdTr");
		}
		/// <summary>
		/// This method is public, unlike most members, so code outside the class can call it. Its
		/// handler is cast as a FrameHandler.
		/// </summary>
		public void ProcessPendingKeys()
		{
			try
			{
				((FrameHandler)Module1.Invoke.Invoke(401)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Internal, so other code in the assembly can trigger it directly rather than through
		/// panel events.
		/// </summary>
		internal void Reconnect()
		{
			try
			{
				((ReconnectHandler)Module1.Invoke.Invoke(402)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}
		private void SendKey(int keyCode)
		{
			try
			{
				((KeySendHandler)Module1.Invoke.Invoke(403)).Invoke(this, keyCode);
			}
			catch
			{
				throw;
			}
		}
		private void HandleInput()
		{
			try
			{
				((KeyInputHandler)Module1.Invoke.Invoke(404)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}
		private void SendCommand(string text)
		{
			try
			{
				((CommandHandler)Module1.Invoke.Invoke(405)).Invoke(this, text);
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// The TcpClient passed in is handed on to the AcceptHandler as given.
		/// </summary>
		private void HandleClient(TcpClient client)
		{
			try
			{
				((AcceptHandler)Module1.Invoke.Invoke(406)).Invoke(this, client);
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Returns the handler's string result directly to the caller.
		/// </summary>
		private string ReadLine()
		{
			try
			{
				return ((ReadHandler)Module1.Invoke.Invoke(407)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}
		private void Process()
		{
			try
			{
				((ProcessHandler)Module1.Invoke.Invoke(408)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}
		private void HandleMessage(string text)
		{
			try
			{
				((MessageHandler)Module1.Invoke.Invoke(409)).Invoke(this, text);
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Runs on _receiveThread, which the constructor starts. An exception rethrown here ends
		/// that thread, and under default .NET policy an unhandled exception on any thread ends the
		/// process.
		/// </summary>
		private void ReceiveLoop()
		{
			try
			{
				((ReceiveHandler)Module1.Invoke.Invoke(410)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}
	}
}
