using System;
using System.Collections.Concurrent;
using System.Threading;

namespace BulkMailer
{
    /// <summary>
    /// A bounded queue between one producer and one consumer: Enqueue waits while the queue is
    /// full, Dequeue while it is empty. After Quit, Dequeue drains what is left and then returns
    /// false, and Enqueue drops its item instead of waiting. Start opens the queue.
    /// </summary>
    public class BlockingQueue<T>
    {
        private readonly int capacity;
        private BlockingCollection<T> items;

        public BlockingQueue(int capacity)
        {
            this.capacity = capacity;
        }

        public void Start()
        {
            items = new BlockingCollection<T>(capacity);
        }

        public void Enqueue(T item)
        {
            try
            {
                items.Add(item);
            }
            catch (InvalidOperationException)
            {
                // Quit was called while waiting or before
            }
        }

        public bool Dequeue(out T item) => items.TryTake(out item, Timeout.Infinite);

        public void Quit() => items.CompleteAdding();
    }
}
