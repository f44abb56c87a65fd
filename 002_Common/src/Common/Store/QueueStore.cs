namespace Common.Store
{
	/// <summary>
	/// QueueStore store
	/// </summary>
	internal class QueueStore
	{
        /// <summary>
        /// contains the head item in the linked list item
        /// </summary>
        private IStoreQueueItem Head;

        /// <summary>
        /// contains the tail item in the linked list item
        /// </summary>
        private IStoreQueueItem Tail;
        
        
        /// <summary>
        /// Gets the unique name of this Store.
        /// </summary>
        private string Name
		{
			get { return ""; }
		}

        public object[] GetItemList()
        {
            return null;
        }

        public void Enqueue(IStoreQueueItem obj)
        {
            // An empty queue is marked by a null Head. The first item becomes both ends and has no
            // neighbours.
            if (Head == null)
            {
                Head = obj;
                Tail = obj;
                obj.Prev = null;
                obj.Next = null;
            }
            else
            {
                // Appending at the tail keeps Prev and Next consistent in both directions. The
                // item's old links are overwritten, so it must not still sit in another queue.
                Tail.Next = obj;
                obj.Prev = Tail;
                obj.Next = null;
                Tail = obj;
            }
        }

        private IStoreQueueItem Dequeue()
        {
            return null;
        }
    }
}
