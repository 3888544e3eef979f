/*
 * xUnit tests that pin down how PriorityQueue behaves, as seen through its public members. They
 * cover ordering by float priority, ordering by a supplied comparer, the MaxSize cap, random
 * picking with a trial count, Clear, and Dequeue on an empty queue. Each test builds its own
 * queue, so no state carries between tests.
 */
using System.Collections.Generic;
using Xunit;

public class PriorityQueueTests
{
    [Fact]
    public void DequeuesLowestPriorityFirstPastInitialCapacity()
    {
        var queue = new PriorityQueue();
        // 97 steps through all residues of the prime 251, so the priorities are a shuffled 0..250.
        for (int i = 0; i < 251; i++)
        {
            // For example, i = 3 gives 291 % 251 = 40.
            int p = i * 97 % 251;
            queue.Enqueue("item" + p, p);
        }
        Assert.Equal(251, queue.Count);
        for (int p = 0; p < 251; p++)
        {
            // RootPriority is read before each Dequeue, so it must report the priority of the item
            // about to be removed.
            Assert.Equal(p, queue.RootPriority());
            Assert.Equal("item" + p, queue.Dequeue());
        }
        Assert.Equal(0, queue.Count);
    }

    [Fact]
    public void DequeuesInComparerOrder()
    {
        // The comparer is reversed, so larger ints rank lower and come out first.
        var queue = new PriorityQueue(Comparer<int>.Create((a, b) => b.CompareTo(a)));
        foreach (int n in new[] { 5, 12, 1, 9, 3, 15, 7, 0, 11, 4 })
            queue.Enqueue(n);
        var order = new List<object>();
        while (queue.Count > 0)
            order.Add(queue.Dequeue());
        Assert.Equal(new object[] { 15, 12, 11, 9, 7, 5, 4, 3, 1, 0 }, order);
    }

    [Fact]
    public void MaxSizeKeepsHighestRankedItems()
    {
        // Six items go into a queue capped at three, and only 3, 4 and 5 are expected to survive,
        // so the cap discards the lowest-ranked items.
        var byPriority = new PriorityQueue { MaxSize = 3 };
        foreach (int p in new[] { 5, 1, 4, 2, 3, 0 })
            byPriority.Enqueue("item" + p, p);
        Assert.Equal(3, byPriority.Count);
        Assert.Equal("item3", byPriority.Dequeue());
        Assert.Equal("item4", byPriority.Dequeue());
        Assert.Equal("item5", byPriority.Dequeue());

        var byComparer = new PriorityQueue(Comparer<int>.Default) { MaxSize = 3 };
        foreach (int n in new[] { 5, 1, 4, 2, 3, 0 })
            byComparer.Enqueue(n);
        Assert.Equal(3, byComparer.Count);
        Assert.Equal(3, byComparer.Dequeue());
        Assert.Equal(4, byComparer.Dequeue());
        Assert.Equal(5, byComparer.Dequeue());
    }

    [Fact]
    public void RandomItemPicksEachUnpickedItemThenGivesUp()
    {
        var queue = new PriorityQueue();
        var items = new[] { "a", "b", "c" };
        for (int i = 0; i < items.Length; i++)
            queue.Enqueue(items[i], i);
        Assert.Contains(queue.RandomItem(), items);

        var picked = new HashSet<object>();
        // With a budget of 1000 trials, three calls are expected to return three distinct items
        // and leave none unpicked.
        for (int i = 0; i < items.Length; i++)
            picked.Add(queue.RandomItem(1000));
        Assert.Equal(items.Length, picked.Count);
        Assert.Equal(0, queue.CountUnpicked());

        // Once every item is picked, a call with five trials still returns a member, and
        // TrialCount shows that all five trials were spent.
        Assert.Contains(queue.RandomItem(5), items);
        Assert.Equal(5, queue.TrialCount);
    }

    [Fact]
    public void ClearEmptiesAndQueueRefills()
    {
        var queue = new PriorityQueue();
        queue.Enqueue("old", 1);
        queue.Enqueue("older", 2);
        queue.Clear();
        Assert.Equal(0, queue.Count);
        queue.Enqueue("new", 3);
        Assert.Equal(1, queue.Count);
        Assert.Equal("new", queue.Dequeue());
    }

    [Fact]
    public void DequeueOnEmptyReturnsNull()
    {
        // Both constructors must return null rather than throw.
        Assert.Null(new PriorityQueue().Dequeue());
        Assert.Null(new PriorityQueue(Comparer<int>.Default).Dequeue());
    }
}
