/*
 * Builds a doubly linked chain of store queue items by appending each new item at the end.
 * sharedQueue holds the first item and node holds the last, and LinkItem sets Prev and Next
 * through the static cast helpers.
 */
using Common.Store;

namespace QueueLinking
{
    internal partial class QueueItemLinker
    {
        object sharedQueue;
        object node;

        string UID
        {
            get { return string.Empty; }
        }

        public QueueItemLinker()
        {
            InitializeDependencies();
        }

        public object[] GetItems()
        {
            return null;
        }

        public void LinkItem(IStoreQueueItem item)
        {
            // With an empty chain, the item becomes both head and tail, with no neighbours.
            if (sharedQueue == null)
            {
                sharedQueue = item;
                HasPending();

                if (IsReady())
                    node = item;

                SetPrevious(item, null);
                SetNext(item, null);

                return;
            }

            // Appends after the current tail, then moves node to the item. For example, linking A
            // then B gives A.Next = B, B.Prev = A and B.Next = null.
            SetNext(node, item);
            HasPending();
            SetPrevious(item, node);
            SetNext(item, null);
            node = item;
        }

        IStoreQueueItem GetNode()
        {
            return null;
        }

        internal static void SetPrevious(object o, object p)
        {
            ((IStoreQueueItem)o).Prev = (IStoreQueueItem)p;
        }

        internal static void SetNext(object o, object p)
        {
            ((IStoreQueueItem)o).Next = (IStoreQueueItem)p;
        }

        internal static bool IsReady()
        {
            return true;
        }

        internal static bool HasPending()
        {
            return false;
        }

        internal static void InitializeDependencies()
        {
        }
    }
}
