/*
 * Wraps a 16-bit signed number as a separate key type that converts to and from short implicitly,
 * compares by value, and renders as decimal text for database statements. Equality, hashing,
 * ordering and both text forms all read the one short field, so two instances holding the same
 * number are interchangeable.
 */
namespace DataTypes
{
    using Common;
    using System;

    [Serializable]
    public struct EntityID : IDBInterface, IUniqueKey, IComparable
    {
        /// <summary>
        /// The only state; default(EntityID) holds 0, and every member below works on this value
        /// alone.
        /// </summary>
        private short m_stOMSEntityID;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EntityID(short nOMSEntityID)
        {
            this.m_stOMSEntityID = nOMSEntityID;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit operator EntityID(short nOMSEntityID)
        {
            return new EntityID(nOMSEntityID);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit operator short(EntityID stOMSEntityID)
        {
            return stOMSEntityID.m_stOMSEntityID;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // A boxed short is not an EntityID, so Equals((object)(short)5) is false even when id
            // == (short)5 is true.
            if ((obj != null) && (obj is EntityID))
            {
                return (this.m_stOMSEntityID == ((EntityID) obj).m_stOMSEntityID);
            }
            return false;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return this.m_stOMSEntityID.GetHashCode();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator ==(EntityID stEntityID, EntityID stOMSEntityID2)
        {
            return (stEntityID.m_stOMSEntityID == stOMSEntityID2.m_stOMSEntityID);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator !=(EntityID stEntityID, EntityID stOMSEntityID2)
        {
            return (stEntityID.m_stOMSEntityID != stOMSEntityID2.m_stOMSEntityID);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return string.Format("{0}", this.m_stOMSEntityID);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            return this.m_stOMSEntityID.ToString();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int CompareTo(object obj)
        {
            EntityID stOMSEntityID;
            // Only an EntityID or a boxed long is accepted; null, a boxed int or a boxed short
            // throws InvalidCastException instead of being converted.
            if ((obj == null) || (!(obj is EntityID) && !(obj is long)))
            {
                throw new InvalidCastException("Invalid cast exception.");
            }
            if (obj is long)
            {
                // Unboxes to long, narrows to short, then converts through the implicit operator,
                // so 5L compares as 5; in an unchecked context a value outside short range wraps,
                // for example 65537 becomes 1.
                stOMSEntityID = (short) (long) obj;
            }
            else
            {
                stOMSEntityID = (EntityID) obj;
            }
            return this.m_stOMSEntityID.CompareTo(stOMSEntityID.m_stOMSEntityID);
        }
    }
}
