using System;
using System.Messaging;
namespace Common
{
    /// <summary>
    /// This class is used by the channel factory to create a channel. 
    /// The way it works is the creator has 
    /// only one key.  The people who subscribe 
    /// try to create keys with the same string. 
    /// </summary>
    public class MSMQChannelKey : TheKey
    {
        private string m_path = "";
        public string Path { get { return m_path; } }
        public MSMQChannelKey(string path)
        {
            m_path = path;
        }
        /// <summary>
        /// The ID is the path's hash code, so two keys with equal paths match, but unequal paths
        /// can collide.
        /// </summary>
        public override object GetUniqueID()
        {
            return m_path.GetHashCode();
        }
        public override string ToString()
        {
            return String.Format(@"{0}",m_path);
        }
    }
}
