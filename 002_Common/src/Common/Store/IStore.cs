namespace Common.Store
{
    using System;

    #region "Store Interfaces"

    /// <summary>
    /// Equivalent to a DTO, this interface
    /// represents an object that's stored.
    /// </summary>
    public interface IStoreQueueItem
    {
        /// <summary>
        /// Items are linked both ways through Prev and Next, so the queue needs no separate node
        /// type. An item belongs to one queue at a time, because the links live on the item itself.
        /// </summary>
        IStoreQueueItem Prev { get; set; }
        IStoreQueueItem Next { get; set; }
    }

    public interface IStoreQueue
    {
        string Name { get;}

        Object[] GetItemList();

        /// <summary>
        /// Enqueue sets the item's links, so an item must not be in another queue at the same time.
        /// </summary>
        void Enqueue(IStoreQueueItem obj);

        IStoreQueueItem Dequeue();
    }
    #endregion
}
