using System;
using System.Threading;
using System.Runtime.Serialization;

namespace Common
{
    //provides a wrapper for reader-writer lock
    [Serializable]
    public class CustomRWLock : IDeserializationCallback
    {
        /// <summary>
        /// ReaderWriterLock is not serializable, so it is skipped here and rebuilt in
        /// OnDeserialization; any held locks are not carried across.
        /// </summary>
        [NonSerialized]
        private ReaderWriterLock _lock;

        public CustomRWLock()
        {
            _lock = new ReaderWriterLock();
        }

        //acquires the reader lock
        public void AcquireReaderLock()
        {
            // A timeout of -1 waits indefinitely.
            _lock.AcquireReaderLock(-1);
        }
        //acquires the reader lock
        public void AcquireReaderLock(TimeSpan timeout)
        {
            _lock.AcquireReaderLock(timeout);
        }

        //acquires the reader lock
        public void AcquireReaderLock(int millisecondsTimeout)
        {
            _lock.AcquireReaderLock(millisecondsTimeout);
        }

        //releases the lock on the resource
        public void ReleaseReaderLock()
        {
            _lock.ReleaseReaderLock();
        }

        //acquires the writer lock
        public void AcquireWriterLock()
        {
            _lock.AcquireWriterLock(-1);
        }

        //acquires the writer lock
        public void AcquireWriterLock(TimeSpan timeout)
        {
            _lock.AcquireWriterLock(timeout);
        }

        //acquires the writer lock
        public void AcquireWriterLock(int millisecondsTimeout)
        {
            _lock.AcquireWriterLock(millisecondsTimeout);
        }

        //releases the writer lock
        public void ReleaseWriterLock()
        {
            _lock.ReleaseWriterLock();
        }

        //indicates if the writer lock is held
        public bool IsWriterLockHeld
        {
            get 
            { 
                return _lock.IsWriterLockHeld; 
            }
        }

        public bool IsReaderLockHeld
        {
            get 
            { 
                return _lock.IsReaderLockHeld; 
            }
        }

        /// <summary>
        /// Releases every reader or writer hold the calling thread has, whatever its nesting count.
        /// </summary>
        public void ReleaseLock()
        {
            _lock.ReleaseLock();
        }

        /// <summary>
        /// Deserialization bypasses the constructor, so without this the lock field would be null
        /// and every call would throw.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            _lock = new ReaderWriterLock();
        }
    }
}
