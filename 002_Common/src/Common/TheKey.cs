/*
 * Base for key objects that each supply their own unique identifier.
 */
using System;
using System.Runtime.InteropServices;
namespace Common
{
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1, Size = 1)]
    public abstract class TheKey
    {
        public abstract object GetUniqueID();
    }
}
