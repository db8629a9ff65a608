/*
 * Logger exposes an instance Write API, static WriteFile and WriteNode calls, an Instance property
 * and a MessageLogged event. Each of these fetches a delegate from Module1.Invoke.Invoke by an
 * integer key, casts it to a private delegate type and calls it, passing the Logger first for
 * instance members. Only the LogLevel property and the constructor do their own work: one reads
 * and writes a static field, the other stores fileName. The file also holds WriteNodeClosure,
 * which carries a node, message and alert flag into a parameterless Execute, and panelUpdate, a
 * data-contract struct pairing an entity with a state.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Windows.Forms;

namespace _S8p927XkgK16NjztRF2RF6ANIY
{
	internal class Logger
	{
		/// <summary>
		/// Compare takes two FileInfo values and returns an int, the shape of
		/// Comparison&lt;FileInfo&gt;, so instance.Compare can be assigned to sizeComparison;
		/// sizeComparison is null until something assigns it.
		/// </summary>
		[Serializable]
		private sealed class FileInfoComparer
		{
			public static readonly FileInfoComparer instance = new FileInfoComparer();

			public static Comparison<FileInfo> sizeComparison;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public FileInfoComparer()
			{
			}

			internal int Compare(FileInfo x, FileInfo y)
			{
				try
				{
					// The bare throw in the catch rethrows the same exception with its stack trace
					// intact, so callers see exactly what the delegate threw; the other members
					// use the same pattern.
					return ((Logger.FileInfoComparer.CompareHandler)(object)Module1.Invoke.Invoke(3204))(this, x, y);
				}
				catch
				{
					throw;
				}
			}

			private delegate int CompareHandler(FileInfoComparer comparer, FileInfo x, FileInfo y);
		}

		/// <summary>
		/// Execute takes no arguments, so node, message and alert must be set before it is called;
		/// they match the three parameters of LogMessageHandler and WriteNode.
		/// </summary>
		private sealed class WriteNodeClosure
		{
			public TreeNode node;

			public string message;

			public bool alert;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public WriteNodeClosure()
			{
			}

			internal void Execute()
			{
				try
				{
					((Logger.WriteNodeClosure.ExecuteHandler)(object)Module1.Invoke.Invoke(3205))(this);
				}
				catch
				{
					throw;
				}
			}

			private delegate void ExecuteHandler(WriteNodeClosure closure);
		}

		public delegate void LogMessageHandler(TreeNode node, string message, bool alert);

		public enum LogLevel2
		{
			Normal,
			Verbose
		}

		private static LogMessageHandler messageLogged;

		/// <summary>
		/// Normal is the first enum member, so this static field starts as Normal until LogLevel is
		/// assigned.
		/// </summary>
		private static LogLevel2 logLevel;

		private static Logger instance;

		private string fileName;

		/// <summary>
		/// Each new Logger starts with 1048576 (1024 × 1024) here and 5 in maxFileCount.
		/// </summary>
		private int maxFileSize = 1048576;

		private int maxFileCount = 5;

		/// <summary>
		/// The custom accessors pass the handler to the delegates under keys 3191 and 3192, so +=
		/// and -= do not go through a compiler-generated backing field.
		/// </summary>
		public static event LogMessageHandler MessageLogged
		{
			add
			{
				try
				{
					((Logger.SubscribeHandler)(object)Module1.Invoke.Invoke(3191))(value);
				}
				catch
				{
					throw;
				}
			}
			remove
			{
				try
				{
					((Logger.UnsubscribeHandler)(object)Module1.Invoke.Invoke(3192))(value);
				}
				catch
				{
					throw;
				}
			}
		}

		public static LogLevel2 LogLevel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return logLevel;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				logLevel = value;
			}
		}

		/// <summary>
		/// Every read calls the provider delegate again; the getter itself neither reads nor writes
		/// the static instance field.
		/// </summary>
		public static Logger Instance
		{
			get
			{
				try
				{
					return ((Logger.InstanceProvider)(object)Module1.Invoke.Invoke(3193))();
				}
				catch
				{
					throw;
				}
			}
		}

		public void Write(string message, Exception exception)
		{
			try
			{
				((Logger.WriteExceptionHandler)(object)Module1.Invoke.Invoke(3194))(this, message, exception);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// verbose is passed through exactly as given, so the default on the delegate type never
		/// applies here.
		/// </summary>
		public void Write(string source, string message, Exception exception, bool alert, bool verbose = false)
		{
			try
			{
				((Logger.WriteDetailedHandler)(object)Module1.Invoke.Invoke(3195))(this, source, message, exception, alert, verbose);
			}
			catch
			{
				throw;
			}
		}

		public void Write(string source, string message, bool alert)
		{
			try
			{
				((Logger.WriteSimpleHandler)(object)Module1.Invoke.Invoke(3196))(this, source, message, alert);
			}
			catch
			{
				throw;
			}
		}

		public void Write(TreeNode node, string source, string message, bool alert, bool verbose = false)
		{
			try
			{
				((Logger.WriteNodeDetailedHandler)(object)Module1.Invoke.Invoke(3197))(this, node, source, message, alert, verbose);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The name is stored as given, with no check for null or empty.
		/// </summary>
		public Logger(string fileName)
		{
			this.fileName = fileName;
		}

		public void Write(string message)
		{
			try
			{
				((Logger.WriteMessageHandler)(object)Module1.Invoke.Invoke(3198))(this, message);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Both WriteFile overloads are static and take the path on every call, so they do not use
		/// any instance's fileName.
		/// </summary>
		public static void WriteFile(string fileName, bool append, bool addTimestamp, string text)
		{
			try
			{
				((Logger.WriteFileHandler)(object)Module1.Invoke.Invoke(3199))(fileName, append, addTimestamp, text);
			}
			catch
			{
				throw;
			}
		}

		public static void WriteFile(string fileName, bool append, byte[] data, int count)
		{
			try
			{
				((Logger.WriteBytesHandler)(object)Module1.Invoke.Invoke(3200))(fileName, append, data, count);
			}
			catch
			{
				throw;
			}
		}

		public void Write(string message, bool alert, bool verbose = false)
		{
			try
			{
				((Logger.WriteOptionalHandler)(object)Module1.Invoke.Invoke(3201))(this, message, alert, verbose);
			}
			catch
			{
				throw;
			}
		}

		private static void Dispatch(LogEntry item)
		{
			try
			{
				((Logger.DispatchHandler)(object)Module1.Invoke.Invoke(3202))(item);
			}
			catch
			{
				throw;
			}
		}

		public static void WriteNode(TreeNode node, string message, bool alert)
		{
			try
			{
				((Logger.WriteNodeHandler)(object)Module1.Invoke.Invoke(3203))(node, message, alert);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Each delegate type repeats one member's parameters, with the Logger first for instance
		/// members; if Module1.Invoke.Invoke returns a different delegate type, the cast throws
		/// InvalidCastException at the call.
		/// </summary>
		private delegate void SubscribeHandler(LogMessageHandler handler);

		private delegate void UnsubscribeHandler(LogMessageHandler handler);

		private delegate Logger InstanceProvider();

		private delegate void WriteExceptionHandler(Logger logger, string message, Exception exception);

		private delegate void WriteDetailedHandler(Logger logger, string source, string message, Exception exception, bool alert, bool verbose = false);

		private delegate void WriteSimpleHandler(Logger logger, string source, string message, bool alert);

		private delegate void WriteNodeDetailedHandler(Logger logger, TreeNode node, string source, string message, bool alert, bool verbose = false);

		private delegate void WriteMessageHandler(Logger logger, string message);

		private delegate void WriteFileHandler(string fileName, bool append, bool addTimestamp, string text);

		private delegate void WriteBytesHandler(string fileName, bool append, byte[] data, int count);

		private delegate void WriteOptionalHandler(Logger logger, string message, bool alert, bool verbose = false);

		private delegate void DispatchHandler(LogEntry item);

		private delegate void WriteNodeHandler(TreeNode node, string message, bool alert);
	}
}

namespace BeldaLor
{
	/// <summary>
	/// Every field carries DataMember, so renaming one changes its serialized member name.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public struct panelUpdate
	{
		[System.Runtime.Serialization.DataMember]
		public BeldaLor.GlobalEntityId entity;

		[System.Runtime.Serialization.DataMember]
		public int state;

		[System.Runtime.Serialization.DataMember]
		public double? dState;

		/// <summary>
		/// A null dState marks an update built from an int.
		/// </summary>
		public panelUpdate(BeldaLor.GlobalEntityId entity, int state)
		{
			this.entity = entity;
			this.state = state;
			dState = null;
		}

		/// <summary>
		/// Math.Round rounds halves to even, so 2.5 gives state 2, 3.5 gives 4 and 2.7 gives 3,
		/// while dState keeps the exact 2.7.
		/// </summary>
		public panelUpdate(BeldaLor.GlobalEntityId entity, double value)
		{
			this.entity = entity;
			state = (int)Math.Round(value);
			dState = value;
		}
	}
}
