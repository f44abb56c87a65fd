/*
 * Creates named background threads, stores them in a synchronized dictionary store keyed by name,
 * and aborts them when they are freed or the factory is disposed. GetNewThread registers each
 * thread. FreeThread removes its entry and aborts it if still running. Dispose aborts every live
 * stored thread but leaves the entries in place. GetThreadDetails reports each stored thread's
 * name and state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Common
{
    public class ThreadFactory : IDisposable
    {
        public static ThreadFactory Instance = new ThreadFactory();
        IStoreDict dictionary;
        public ThreadFactory()
        {
            dictionary = (IStoreDict)StoreFactory.CreateDictStore("dictionary", /*synchronized */true, typeof(Thread));
            GC.SuppressFinalize(this);
        }
        public bool IsDisposed
        {
            get;
            set;
        }
        public void Dispose()
        {
            IsDisposed = true;
            DisposeThreads();
        }
        private void DisposeThreads()
        {
            Thread[] threads = (Thread[])dictionary.GetItemList();
            for(int i = 0; i<threads.Length;i++)
            {
                Thread thread = threads[i];
                if (thread.IsAlive)
                {
                    thread.Abort();
                }
            }
        }
        public void FreeThread(Thread thread)
        {
            try
            {
                if (thread == null)
                {
                    return;
                }
                #region synchronised
                lock (dictionary)
                {
                    // The check and removal run under one lock, so callers that lock the same
                    // store cannot interleave between them.
                    if (dictionary.Contains(thread.Name))
                        dictionary.Remove(thread.Name);
                }
                #endregion synchronised

                // The abort happens outside the lock, so the store is not held while the target
                // thread unwinds.
                if (thread.IsAlive)
                {
                    thread.Abort();
                }
            }
            catch (ThreadAbortException e)
            {
                // A thread freeing itself lands here, and the runtime rethrows the abort after
                // this block.
                Console.WriteLine(e.Message);
            }

        }
        public Thread GetNewThread(ThreadStart threadstart, string threadname)
        {
            // Null input yields null rather than throwing.
            if (threadname == null)
            {
                return null;
            }
            if (threadstart == null)
            {
                return null;
            }
            Thread thread = new Thread(threadstart);
            // The hash suffix separates threads sharing a base name, e.g. "worker" with hash 42
            // becomes "worker_42".
            string name = threadname + "_" + thread.GetHashCode().ToString();
            thread.IsBackground = true;
            thread.Name = name;
            // On a name collision the thread is still returned but not stored, so FreeThread and
            // Dispose never see it.
            if (!dictionary.Contains(name))
            {
                dictionary.Add(name, thread);
            }
            return thread;
        }
        public string[] GetThreadDetails()
        {
            Thread[] threads = (Thread[])dictionary.GetItemList();
            string[] details = new string[threads.Length];

            for (int i = 0; i < threads.Length; i++)
            {
                // The number shown is the thread's position in the current item list, not a stable
                // identifier.
                details[i] = "\nThread No: " + i + "Name :" + threads[i].Name + ":: [" + Enum.GetName(typeof(ThreadState), threads[i].ThreadState);
            }
            return details;
        }
    }
}
