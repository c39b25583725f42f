/*
 * Wraps a generic queue of cells and leaves locking to callers: Enqueue and Dequeue take no lock,
 * while TryLock, WaitLock and UnLock hold the monitor on the inner queue. Dequeue does not wait
 * and throws when the queue is empty, so callers check NewElement or Count first.
 */
using System.Collections.Generic;
using System.Threading;


namespace LostEmpire.Sound
{
    internal class BlockingQueueCell<T>
    {
        internal T m_obj;

        internal BlockingQueueCell(T obj)
        {
            m_obj = obj;
        }


    }

    public class BlockingQueue<T>
    {
        private Queue<BlockingQueueCell<T>> m_queue = new Queue<BlockingQueueCell<T>>();

        public void Enqueue(T obj)
        {

            BlockingQueueCell<T> cell = new BlockingQueueCell<T>(obj);
            m_queue.Enqueue(cell);

        }

        public T Dequeue()
        {

            BlockingQueueCell<T> cell = m_queue.Dequeue();

            return cell.m_obj;

        }

        public bool NewElement()
        {
            bool ret = true;

            if (m_queue.Count == 0)
            {
                ret = false;
            }
            return ret;
        }


        public int Count
        {

            get
            {

                return m_queue.Count;

            }

        }


        public bool TryLock()
        {
            // Waits at most one millisecond; on true the caller holds the lock and must release it
            // with UnLock.
            return Monitor.TryEnter(m_queue, 1);

        }

        public void WaitLock()
        {
            Monitor.Enter(m_queue);
        }


        public void UnLock()
        {
            Monitor.Exit(m_queue);
        }

    }
}
