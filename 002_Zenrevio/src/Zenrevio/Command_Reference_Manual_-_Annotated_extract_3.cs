/*
 * Keeps a two-slot history of data items whose numbered state entries can be checked for faults
 * and written to XML. A Timeline passes undo, redo and XML requests to its HistoryTracker, which
 * holds a Current and a Previous item. Commit copies Previous into Current and marks it committed,
 * Push copies Current back into Previous and uncommits Current, and XML is always built from
 * Previous.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Linq;

namespace ZenreVio
{
	public abstract class Timeline<T0> where T0 : HistoryItem
	{
		private string label = "none";

		public HistoryTracker<T0> Tracker = new HistoryTracker<T0>();

		public string Label
		{
			get { return label; }
			set { label = value; }
		}

		protected Timeline()
		{
		}

		public abstract void SetLabel(string text);

		public virtual void Undo()
		{
			Tracker.Undo();
		}

		/// <summary>
		/// Redo runs Tracker.Rewind, which re-checks both Current and Previous and leaves Current
		/// uncommitted; it does not bring back an earlier state.
		/// </summary>
		public virtual void Redo()
		{
			Tracker.Rewind();
		}

		public virtual System.Xml.Linq.XElement ToXml()
		{
			return Tracker.ToXml();
		}
	}

	public abstract class HistoryItem
	{ // base class for data objects
		internal bool IsCommitted = false;

		public Dictionary<int, IStateSerializer> EntriesById = new Dictionary<int, IStateSerializer>();

		protected HistoryItem()
		{
		}

		public abstract HistoryItem Clone();

		/// <summary>
		/// Re-checks each entry's RawValue against a limit chosen by its key and sets IsFaulted;
		/// keys with no case, such as 8, keep whatever flag they already had.
		/// </summary>
		public virtual void Undo()
		{
			foreach (var kvp in this.EntriesById)
			{
				IStateSerializer info = kvp.Value;
				switch (kvp.Key)
				{

					// Keys 1 to 4 allow 0 through 5554, so -1 or 5555 is faulted; keys 5 and 6
					// also reject 0, so 0 and 2500 are faulted while 1 and 2499 pass; keys 7, 9
					// and 10 fault only on zero.
					case 1:
						info.IsFaulted = info.RawValue < 0 || info.RawValue >= 5555;
						break;

					case 2:
						info.IsFaulted = info.RawValue < 0 || info.RawValue >= 5555;
						break;

					case 3:
						info.IsFaulted = info.RawValue < 0 || info.RawValue >= 5555;
						break;

					case 4:
						info.IsFaulted = info.RawValue < 0 || info.RawValue >= 5555;
						break;

					case 5:
						info.IsFaulted = info.RawValue <= 0 || info.RawValue >= 2500;
						break;

					case 6:
						info.IsFaulted = info.RawValue <= 0 || info.RawValue >= 2500;
						break;

					case 7:
						info.IsFaulted = info.RawValue == 0;
						break;

					case 9:
						info.IsFaulted = info.RawValue == 0;
						break;

					case 10:
						info.IsFaulted = info.RawValue == 0;
						break;
				}
			}
		}

		public System.Xml.Linq.XElement ToXml()
		{
			XElement root = new XElement(GetType().Name);

			foreach (var kvp in EntriesById)
			{
				IStateSerializer entry = kvp.Value;
				// Reads the properties declared on the IStateSerializer type rather than the
				// entry's runtime type, so extra members of an implementing class are not written.
				var entryType = typeof(IStateSerializer);

				List<XElement> elements = new List<XElement>();
				foreach (var properties in entryType.GetProperties())
				{
					var xmlIgnore = properties.GetCustomAttributes(typeof(System.Xml.Serialization.XmlIgnoreAttribute), true);
					if (xmlIgnore.Length == 0)
					{

						object value = properties.GetValue(entry);
						if (value == null) continue;

						string elementValue = value.ToString();
						string elementName = properties.Name;

						XElement p = new XElement(elementName, elementValue);

						elements.Add(p);
					}
				}

				// Each entry becomes a "num" element with its key as a "num" attribute, e.g. key 5
				// gives num="5", holding one child per written property.
				XElement d = new XElement(
				   "num",
					new XAttribute("num", kvp.Key.ToString()),
					elements.ToArray()
				);

				root.Add(d);

			}

			return root;

		}
	}

	public class HistoryTracker<T0> where T0 : HistoryItem
	{ // container class for data objexts (Either the current data, or the future data).
		public System.Action AfterCommit;
		public System.Action BeforePush;
		public System.Action AfterUndo;

		private T0 previous;
		private T0 current;

		public bool CurrentIsCommitted
		{
			get { return Current.IsCommitted; }
		}

		public T0 Previous
		{ // future data
			get { return previous; }
			private set { previous = value; }
		}

		public T0 Current
		{ // current data
			get { return current; }
			private set { current = value; }
		}

		public T0 Visible
		{
			get
			{
				if (!CurrentIsCommitted)
				{
					return Previous;
				}
				return Current;
			}
		}

		/// <summary>
		/// Activator.CreateInstance needs a public parameterless constructor on T0, which the type
		/// constraint does not enforce, so a missing one fails at run time.
		/// </summary>
		internal HistoryTracker()
		{
			Current = Activator.CreateInstance<T0>();
			Previous = Activator.CreateInstance<T0>();
		}


		/// <summary>
		/// Replaces Current only when it is uncommitted; a second Commit returns the same committed
		/// object without copying again.
		/// </summary>
		public T0 Commit()
		{
			if (!CurrentIsCommitted)
			{
				Current = (T0)Previous.Clone();
				Current.IsCommitted = true;
			}
			return Current;
		}

		public void Push()
		{
			BeforePush?.Invoke();

			Previous = (T0)Current.Clone();

			// This call re-checks and uncommits Current, so AfterUndo also fires during a Push,
			// before AfterCommit.
			Undo();

			AfterCommit?.Invoke();
		}

		public void Undo()
		{
			Current.Undo();
			Current.IsCommitted = false;

			AfterUndo?.Invoke();
		}

		public void Rewind()
		{
			Undo();
			Previous.Undo();
		}

		public System.Xml.Linq.XElement ToXml()
		{
			return Previous.ToXml();
		}
	}
}
