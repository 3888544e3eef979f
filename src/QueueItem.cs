/// <summary>
/// One heap slot: its payload, float priority and a flag for random picks.
/// </summary>
internal struct QueueItem
{
  internal float pval;
  internal object data;
  internal bool picked;
  internal QueueItem(object item, float priority)
  {
    pval = priority;
    data = item;
    picked = false;
  }
}
