using System;
using System.Collections;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Threading;
using System.IO;

namespace Common
{
    /// <summary>
    /// Provides functionality to help with accessing embedded resources (mainly Icon resources)
    /// </summary>
    public class ResourceProvider
    {
        /// <summary>
        /// Allow designers to use a single instance of this class, allowing the application to use the same instance of icons
        /// </summary>
        public static ResourceProvider Instance;

        /// <summary>
        /// Holds the instance of the icons, returns a copy of the icon, once disposed, the actual icon will be kept alive
        /// </summary>
        public Hashtable m_IconStore;
        /// <summary>
        /// Allows a property editor to get the names of all the icons discovered
        /// </summary>
        public Hashtable IconStore
        {
            get { return m_IconStore; }
            set { m_IconStore = value; }
        }

        static ResourceProvider()
        {
            // Created once by the static constructor, so every user shares one store.
            Instance = new ResourceProvider();
        }

        /// <summary>
        /// Called when doing form designing in visual studio
        /// </summary>
        private ResourceProvider()
        {
            m_IconStore = new Hashtable();
        }
        /// <summary>
        /// Builds up a store of all icons found in the specified folder (not recursive)
        /// </summary>
        /// <param name="iconFolderPath">The folder to iterate through to extract all the icons</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitialiseIconStore(String iconFolderPath)
        {
            #region Build Store

            if (!System.IO.Directory.Exists(iconFolderPath))
            {
                throw new Exception("Specified icon folder does not exist");
            }

            // Top level only; subfolders are not searched.
            var files = System.IO.Directory.GetFiles(iconFolderPath);

            foreach (var file in files)
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(file);
                string baseFile = fi.Name;

                //do load
                if (baseFile != ".ico")
                {
                    // Image.FromFile keeps the file open until the bitmap is disposed, so stored
                    // images hold their files for as long as they stay in the store. A file that
                    // is not a valid image throws OutOfMemoryException and is skipped.
                    Bitmap bmp;
                    try
                    {
                        bmp = (Bitmap)System.Drawing.Image.FromFile(file);
                    }
                    catch (OutOfMemoryException)
                    {
                        continue;
                    }

                    // Hashtable.Add throws ArgumentException on a duplicate key, so calling this
                    // twice for the same folder fails on the first name already stored.
                    m_IconStore.Add(baseFile, bmp);
                }
            }

            #endregion
        }
    }

    /// <summary>
    /// Provides the ability to associate a message code with a class
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class ParsableAttribute : Attribute
    {
        private short _messageCode;
        public short MessageCode
        {
            get { return _messageCode; }
            set { _messageCode = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ParsableAttribute()
        {
            // -1 marks a class whose message code was not set on the attribute.
            _messageCode = -1;
        }
    }

    /// <summary>
    /// Provides thread safe locking, multiple statements can be executed without the need for a multiple finally clause
    /// </summary>
    public class CustomLock : IDisposable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CustomLock()
        {
        }

        /// <summary>
        /// Provides locking when doing designing
        /// </summary>
        /// <returns></returns>
        public virtual IDisposable Lock()
        {
            // Monitor is re-entrant, so nested calls on one thread each need their own Dispose to
            // fully release.
            Monitor.Enter(this);
            return this;
        }

        /// <summary>
        /// Cleans up the lock
        /// </summary>
        public void Dispose()
        {
            // Monitor.Exit throws SynchronizationLockException if the calling thread does not hold
            // the monitor, so Dispose must only follow a successful Lock, ReadLock or WriteLock on
            // the same thread.
            Monitor.Exit(this);
        }

        /// <summary>
        /// Overriden on inheriting classes, used to control read locks, the other method is for write locks
        /// </summary>
        /// <returns></returns>
        public virtual IDisposable ReadLock()
        {
            Monitor.Enter(this);
            return this;
        }

        /// <summary>
        /// Overriden on inheriting classes, used to control write locks, the other method is for read locks
        /// </summary>
        /// <returns></returns>
        public virtual IDisposable WriteLock()
        {
            Monitor.Enter(this);
            return this;
        }
    }
}
