using System;
namespace Common
{
    /// <summary>
    /// Holds named AutoQueue instances keyed by AutoQueueKey; Dispose disposes every held queue and
    /// then drops the store, so the holder cannot be used afterwards.
    /// </summary>
    public class AutoQueueHolder : IDisposable
    {
        ///<Summary>
        /// Used for some globai caching.
        ///</Summary>		
        // static
        public static AutoQueueHolder Instance = new AutoQueueHolder();

        ///<Summary>
        /// Only one instance...
        ///</Summary>		
        // private
        IStoreDict dict;

        private readonly object syncRoot = new object();

        /// <Summary>
        /// Simple constructor
        /// </Summary>
        // public
        public AutoQueueHolder()
        {
            // The store is created for AutoQueue items, which is what lets GetItemList results be
            // cast to AutoQueue[] in Dispose and GetAutoQueueDetails.
            dict = (IStoreDict)StoreFactory.CreateHashStore(
                 "hashtable",
                 true, typeof(AutoQueue));
        }

        ///<Summary>
        /// Simple test
        ///</Summary>	
        private bool isDisposed = false;
        // public
        public bool IsDisposed { get { return isDisposed; } }

        // public
        public void Dispose()
        {
            AutoQueue[] items;

            // A second Dispose call returns here, so queues are never disposed twice.
            if (isDisposed) { return; }
            isDisposed = true;
            // Every queue is disposed before the store is cleared; clearing first would leave no
            // list to dispose.
            items = (AutoQueue[])dict.GetItemList();
            foreach (AutoQueue item in items)
            {
                item.Dispose();
            }
            dict.Clear();
            // After this, Get and GetAutoQueueDetails dereference a null store.
            dict = null;
        }

        /// <summary>
        /// Return an AutoQueue thread safe
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        // public
        public AutoQueue Get(
            string name,
            AutoQueue.QueueUseCount eQueueUseCount,
            AutoQueue.ThreadUseCount eThreadUseCount)
        {
            AutoQueueKey key;
            AutoQueue aQueue;

            key = AutoQueueKey.NewKey(name);
            // An existing queue is returned as is, so the use-count arguments of a later call with
            // the same name have no effect on it.
            lock (syncRoot)
            {
                if (dict.Contains(key))
                {
                    Console.WriteLine("AutoQueue already exists");
                    return (AutoQueue)dict[key];
                }
                aQueue = AutoQueue.NewAutoQueue(name, eQueueUseCount, eThreadUseCount);
                // New queues are handed out already enabled.
                aQueue.Enabled = true;
                dict.Add(key, aQueue);
                return (AutoQueue)dict[key];
            }
        }

        public string[] GetAutoQueueDetails()
        {
            AutoQueue[] items;
            string[] details;

            items = (AutoQueue[])dict.GetItemList();
            details = new string[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                // Each entry reads "[index] name normalCount priorityCount", e.g. "[0] Mail 3 1".
                details[i] = "[" + i + "] " + items[i].Name + " " + items[i].NormalQueueCount + " " + items[i].PriorityQueueCount;
                Console.WriteLine(details[i]);
            }
            return details;
        }
    }
}
