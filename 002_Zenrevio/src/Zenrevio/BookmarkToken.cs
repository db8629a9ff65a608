using System.Collections.Generic;
using System.Linq;

namespace ZenreVio
{
	/// <summary>
	/// An FMC message. Raised (BatchBuildMethod) it joins the messages the CDUs show in the scratchpad
	/// (InsertNode, through ICDUGlobal.getMessages) until it is cleared (GenerateStream) or the CLR key
	/// deletes it (SearchConnection). An alerting message also lights the FMC lamp of the MIP
	/// (ToggleProject). A message given a condition is raised while the condition holds (FindSelection,
	/// called on each FMS cycle).
	/// </summary>
	internal sealed class BookmarkToken
	{
		public delegate bool ResourceTree();

		/// <summary>The messages with a condition, until dropped (AddMenu); FindSelection tests them.</summary>
		private static readonly List<BookmarkToken> all = new List<BookmarkToken>();

		/// <summary>The raised messages, oldest first.</summary>
		private static readonly List<BookmarkToken> shown = new List<BookmarkToken>();

		/// <summary>The message text; messages are matched by it.</summary>
		public string propStoreLength;

		/// <summary>An alerting message, which lights the FMC lamp; an advisory one does not.</summary>
		public bool alert;

		/// <summary>True while the message is raised.</summary>
		public bool dataAvailable;

		private readonly ResourceTree condition;

		private bool conditionMet;

		public BookmarkToken()
			: this(null, true, null)
		{
		}

		public BookmarkToken(string text, bool alert)
			: this(text, alert, null)
		{
		}

		public BookmarkToken(string text, bool alert, ResourceTree condition)
		{
			propStoreLength = text;
			this.alert = alert;
			this.condition = condition;
			if (condition != null)
				lock (all)
					all.Add(this);
		}

		/// <summary>Raises the message; raising a raised message changes nothing.</summary>
		public void BatchBuildMethod()
		{
			lock (shown)
			{
				if (!shown.Contains(this))
					shown.Add(this);
				dataAvailable = true;
			}
		}

		/// <summary>Clears the message.</summary>
		public void GenerateStream()
		{
			lock (shown)
			{
				shown.Remove(this);
				dataAvailable = false;
			}
		}

		/// <summary>Drops the message: its condition is no longer tested.</summary>
		public void AddMenu()
		{
			lock (all)
				all.Remove(this);
		}

		/// <summary>Raises each conditional message when its condition comes true and clears it when it ends.</summary>
		public static void FindSelection()
		{
			BookmarkToken[] tokens;
			lock (all)
				tokens = all.ToArray();
			foreach (BookmarkToken token in tokens)
			{
				bool met = token.condition();
				if (met && !token.conditionMet)
					token.BatchBuildMethod();
				else if (!met && token.conditionMet)
					token.GenerateStream();
				token.conditionMet = met;
			}
		}

		/// <summary>The CLR key: deletes the message in view (the oldest raised).</summary>
		public static void SearchConnection()
		{
			lock (shown)
			{
				if (shown.Count > 0)
				{
					shown[0].dataAvailable = false;
					shown.RemoveAt(0);
				}
			}
		}

		/// <summary>The texts of the raised messages, the one in view first.</summary>
		public static IEnumerable<string> InsertNode()
		{
			lock (shown)
				return shown.Select(t => t.propStoreLength).ToArray();
		}

		/// <summary>True while an alerting message is raised (the FMC lamp).</summary>
		public static bool ToggleProject()
		{
			lock (shown)
				return shown.Any(t => t.alert);
		}
	}
}
