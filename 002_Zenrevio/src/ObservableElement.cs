/*
 * Queues change notifications per element and delivers them in batches from one background thread
 * that the static constructor starts. OnItemAdded appends to a shared queue, and OnItemRemoved
 * withdraws matching entries that are still queued. About every 10 ms the thread drains the queue
 * and calls NotifyChanges once per owner, passing that owner's changes in queue order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

public abstract class ObservableElement : IDataEventSink
{
    private struct ChangeRecord
    {
        public ChangeArgs Change;
        public IDataEventSink Owner;

        public ChangeRecord(ChangeArgs change, IDataEventSink owner)
        {
            Change = change;
            Owner = owner;
        }
    }

    static private List<ChangeRecord> pendingChanges;

    /// <summary>
    /// Weak references let an element be tracked without being kept alive; dead entries are pruned
    /// each time an element is constructed.
    /// </summary>
    static private List<WeakReference<ObservableElement>> instances;

    static ObservableElement()
    {
        pendingChanges = new List<ChangeRecord>() { };
        instances = new List<WeakReference<ObservableElement>>() { };

        new Thread(() => {
            while (true)
            {
                var batch = new List<ChangeRecord>() { };
                lock (pendingChanges)
                {
                    // Copying and clearing under the lock lets NotifyChanges run without holding
                    // it, so handlers can queue new changes without blocking.
                    batch.AddRange(pendingChanges);
                    pendingChanges.Clear();
                }

                foreach (var group in batch.GroupBy(p => p.Owner))
                {
                    var changes = group.Select(p => p.Change);
                    var changeArray = changes.ToArray();
                    group.Key.NotifyChanges(changeArray);
                }
                Thread.Sleep(10);
            }
        }){ CurrentCulture = CultureInfo.GetCultureInfo("en-US"), IsBackground = true }.Start();
    }

    public ObservableElement()
    {
        lock (instances)
        {
            instances.RemoveAll(r => { ObservableElement target; return !r.TryGetTarget(out target); });
            instances.Add(new WeakReference<ObservableElement>(this));
        }
    }

    public virtual void NotifyChanges(ChangeArgs[] changes)
    {
    }

    public virtual void OnItemAdded(ChangeArgs change)
    {
        lock (pendingChanges)
        {
            pendingChanges.Add(new ChangeRecord(change, this));
        }
    }

    public IEnumerable<ChangeArgs> GetChanges()
    {
        HashSet<ChangeArgs> changes;
        lock (pendingChanges)
        {
            // Only changes the background thread has not yet drained are seen; the set collapses
            // duplicates, and the snapshot is yielded after the lock is released.
            changes = new HashSet<ChangeArgs>(pendingChanges.Where(p => p.Owner == this).Select(p => p.Change));
        }
        foreach (var change in changes)
        {
            yield return change;
        }
    }

    public virtual void OnItemRemoved(ChangeArgs change)
    {
        lock (pendingChanges)
        {
            pendingChanges.RemoveAll(p => p.Change == change && p.Owner == this);
        }
    }

    public virtual int GetInterval()
    {
        return 1000;
    }
}
