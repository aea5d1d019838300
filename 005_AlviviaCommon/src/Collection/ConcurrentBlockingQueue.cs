using System.Collections.Generic;
using System.Threading;

namespace Alvivia.Common.Collection
{
    /// <summary>
    /// A first-in first-out queue shared between threads: Dequeue waits until an item arrives or
    /// the queue is stopped. Once stopped, Dequeue returns the default value at once, so a worker
    /// blocked on the queue wakes up and can end.
    /// </summary>
    public class ConcurrentBlockingQueue<T>
    {
        private readonly Queue<T> _queue = new Queue<T>();
        private bool _stopped;

        public void Enqueue(T item)
        {
            lock (_queue)
            {
                _queue.Enqueue(item);
                Monitor.Pulse(_queue);
            }
        }

        /// <summary>
        /// Blocks until an item is available; returns default(T) once the queue is stopped.
        /// </summary>
        public T Dequeue()
        {
            lock (_queue)
            {
                while (_queue.Count == 0 && !_stopped)
                {
                    Monitor.Wait(_queue);
                }
                return _stopped ? default(T) : _queue.Dequeue();
            }
        }

        /// <summary>
        /// Wakes every waiting reader; items still queued are dropped.
        /// </summary>
        public void Stop()
        {
            lock (_queue)
            {
                _stopped = true;
                _queue.Clear();
                Monitor.PulseAll(_queue);
            }
        }

        public bool Stopped()
        {
            lock (_queue)
            {
                return _stopped;
            }
        }
    }
}
