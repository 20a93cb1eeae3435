using System.Collections.Generic;

/// <summary>
/// A first-in first-out queue of (key, value) pairs; Peek and Dequeue give the pair. LevelController
/// queues town battle enemies with their spawn gap as the key.
/// </summary>
public class Queue<TKey, TValue> : System.Collections.Generic.Queue<KeyValuePair<TKey, TValue>>
{
    public void Enqueue(TKey key, TValue value)
    {
        Enqueue(new KeyValuePair<TKey, TValue>(key, value));
    }
}
