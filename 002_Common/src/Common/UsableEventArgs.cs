/*
 * Event arguments that carry one arbitrary object, stored as given, to handlers.
 */
using System;

namespace Common
{
    /// <summary>
    /// For serialization to succeed, the object held in Args must also be serializable.
    /// </summary>
    [Serializable]
    public class UsableEventArgs : EventArgs
    {
        public Object Args;
        public UsableEventArgs(object obj)
        {
            Args = obj;
        }
    }
}
