using System;
using System.Globalization;

// Takes PRIORITY ITEM pairs and prints them lowest priority first.
var queue = new PriorityQueue();
for (int i = 0; i + 1 < args.Length; i += 2)
    queue.Enqueue(args[i + 1], float.Parse(args[i], CultureInfo.InvariantCulture));
while (queue.Count > 0)
    Console.WriteLine(queue.RootPriority().ToString(CultureInfo.InvariantCulture) + " " + queue.Dequeue());
