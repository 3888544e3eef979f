using System;
using System.Collections;

/// <summary>
/// Binary min-heap stored in qdata[1..qcount]; the parent of slot i is i/2, its children are 2i and
/// 2i+1.
/// </summary>
public class PriorityQueue
{
    // Maintains an array 1..n, with qdata[0] unused
    IComparer IC;
    int qcount = 0;
    int capacity = 200; // initial max size of queue
    QueueItem[] qdata;  // buffer is a structure with pval,data, picked fields
    private static Random rnd = new Random();  // for picking random items

    public int MaxSize; // maximum length of queue (0 for unlimited)
    public int TrialCount;  // used in RandomItem with limited rand tests

    public PriorityQueue()
    { qdata = new QueueItem[capacity + 1]; }
    public PriorityQueue(IComparer ic)
    { qdata = new QueueItem[capacity + 1]; IC = ic; }

     public int Count { get { return qcount; } }  // current number of objects in queue

    /// <summary>
    /// Entries beyond qcount are not cleared and keep referencing their data.
    /// </summary>
    public void Clear() // just clears the queue
    { qcount = 0; }

    public float RootPriority() // returns priority of the root
    {
        return qdata[1].pval;
    }
    public object RandomItem()  // returns random item from queue
    {
        int i = rnd.Next(qcount) + 1;
        return qdata[i].data;
    }

    /// <summary>
    /// Once MaxTrials is reached, the last tried slot is returned even if it was already picked.
    /// </summary>
    public object RandomItem(int MaxTrials) // pick unpicked item with limited retries
    {
        int i = 0;
        // TrialCount is left on the instance so callers can see how many picked items were hit.
        TrialCount = 0;
        while (TrialCount < MaxTrials)
        {
            // With qcount zero, Next(0) yields 0 and i is 1, reading a slot outside the heap.
            i = rnd.Next(qcount) + 1;
            if (!qdata[i].picked) break;
            TrialCount++;
        }
        qdata[i].picked = true;
        return qdata[i].data;
    }

    public int CountUnpicked()
    {
        int n = 0;
        for (int i = 1; i <= qcount; ++i)
        {
            if (!qdata[i].picked) n++;
        }
        return n;
    }
    public void Enqueue(object item, float pval)
    { // pval determines the "priority"; the root holds the lowest value
      // If the MaxSize is set, check if the item should be included
        if (MaxSize > 0 && qcount == MaxSize)
        {
            // With a cap, a new item ranked below the current root is dropped, so the queue keeps
            // the MaxSize highest-ranked items.
            if (pval < qdata[1].pval) return; // don't enqueue less priority
            Dequeue(); // remove the root node
        }
        qcount++;
        // Slot 0 is unused, so the array holds capacity + 1 entries; 200 grows to 400 with a
        // 401-slot array.
        if (qcount > capacity)
        {
            // double size of arrays
            capacity = 2 * capacity;
            Array.Resize<QueueItem>(ref qdata, capacity + 1);
        }
        QueueItem node = new QueueItem(item, pval);
        int walk = qcount;
        while (walk > 1)
        {
            int parent = walk / 2;  // find parent
            // Equal priorities stop here, so a newer equal item stays below older ones.
            if (pval >= qdata[parent].pval)
                break;
            // move parent down into the hole
            qdata[walk] = qdata[parent];
            walk = parent;
        }
        // found resting place;  drop new item in
        qdata[walk] = node;
    }

    public void Enqueue(object item)
    { // uses a comparer instead of a priority
      // If the MaxSize is set, check if the item should be included

        if (MaxSize > 0 && qcount == MaxSize)
        {
            if (IC.Compare(item, qdata[1].data) < 0) return; // don't enqueue less priority
            Dequeue(); // remove the root node
        }
        qcount++;
        if (qcount > capacity)
        {
            // double size of arrays
            capacity = 2 * capacity;
            Array.Resize<QueueItem>(ref qdata, capacity + 1);
        }
        QueueItem node = new QueueItem(item, 0.0f);
        int walk = qcount;
        while (walk > 1)
        {
            int parent = walk / 2;  // find parent
            if (IC.Compare(item, qdata[parent].data) >= 0)
                break;
            // move parent down into the hole
            qdata[walk] = qdata[parent];
            walk = parent;
        }
        // found resting place;  drop new item in
        qdata[walk] = node;
    }

    public object Dequeue()
    {
        // Once a comparer is supplied, removal orders by data and ignores pval, so the two Enqueue
        // forms should not be mixed on one queue.
        if (IC != null) return DequeueComparer();

        if (qcount == 0) return null;
        QueueItem item = qdata[1];  // fetch result to return
        // The tail fills the root and then sinks; qcount drops first so the old tail slot is
        // outside the heap.
        qdata[1] = qdata[qcount]; // move tail to root
        qcount--;  // removed root

        // now down heap fix
        // using technique of hole following path down then pop back up
        QueueItem leftover = qdata[1];
        int parent = 1;
        while (true)
        {
            // child[i] where i=parent*2 (+0 or +1);
            int child = 2 * parent;
            if (child > qcount) break;
            // two children to choose from
            if ((child < qcount) && (qdata[child + 1].pval < qdata[child].pval)) child++;
            // The tail stops once it is no larger than the smaller child, keeping every parent <=
            // its children.
            if (leftover.pval <= qdata[child].pval) break; // found resting place for tail
            qdata[parent] = qdata[child];
            parent = child;
        }
        qdata[parent] = leftover;
        return item.data;
    }

    private object DequeueComparer()
    {
        // same as previous except IC.Compare instead of < > and uses .data as priority
        if (qcount == 0) return null;
        QueueItem item = qdata[1];  // fetch result to return
        qdata[1] = qdata[qcount]; // move tail to root
        qcount--;  // removed root

        // now down heap fix
        // using technique of hole following path down then pop back up
        QueueItem leftover = qdata[1];
        int parent = 1;
        while (true)
        {
            // child[i] where i=parent*2 (+0 or +1);
            int child = 2 * parent;
            if (child > qcount) break;
            // two children to choose from
            if ((child < qcount) && (IC.Compare(qdata[child + 1].data, qdata[child].data) < 0)) child++;
            if (IC.Compare(leftover.data, qdata[child].data) <= 0) break; // found resting place for tail
            qdata[parent] = qdata[child];
            parent = child;
        }
        qdata[parent] = leftover;
        return item.data;
    }

}
