/*
 * Wraps a single character as its own type that converts implicitly to and from char, compares by
 * that character, and turns it into a one-character string for display or database use. Every
 * member reads or writes the one char field, so equality, hashing and both text forms agree with
 * one another.
 */
namespace DataTypes
{
    using System;

    [Serializable]
    public struct OMSUpdateEffectiveInterval : IDBInterface
    {
        /// <summary>
        /// The only state; a default instance holds the null character '\0' rather than a letter.
        /// </summary>
        private char m_stOMSUpdateEffectiveInterval;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OMSUpdateEffectiveInterval(char cUpdateEffectiveInterval)
        {
            this.m_stOMSUpdateEffectiveInterval = cUpdateEffectiveInterval;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit operator OMSUpdateEffectiveInterval(char cUpdateEffectiveInterval)
        {
            // Allows direct assignment from a char literal, such as OMSUpdateEffectiveInterval x =
            // 'A';, and accepts any character without checking it.
            return new OMSUpdateEffectiveInterval(cUpdateEffectiveInterval);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit operator char(OMSUpdateEffectiveInterval stOMSUpdateEffectiveInterval)
        {
            return stOMSUpdateEffectiveInterval.m_stOMSUpdateEffectiveInterval;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // A boxed char is not this type, so Equals((object)'A') returns false even when the
            // value holds 'A' and x == 'A' is true; use the char overload of == for mixed
            // comparisons.
            if ((obj != null) && (obj is OMSUpdateEffectiveInterval))
            {
                return (this.m_stOMSUpdateEffectiveInterval == ((OMSUpdateEffectiveInterval) obj).m_stOMSUpdateEffectiveInterval);
            }
            return false;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Hashes the char itself, which matches Equals, so instances with the same character
            // fall into the same hash bucket.
            return this.m_stOMSUpdateEffectiveInterval.GetHashCode();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSUpdateEffectiveInterval stOMSUpdateEffectiveInterval1, OMSUpdateEffectiveInterval stOMSUpdateEffectiveInterval2)
        {
            return (stOMSUpdateEffectiveInterval1.m_stOMSUpdateEffectiveInterval == stOMSUpdateEffectiveInterval2.m_stOMSUpdateEffectiveInterval);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSUpdateEffectiveInterval stOMSUpdateEffectiveInterval, char cUpdateEffectiveInterval)
        {
            // Compares the stored character with a char directly, so a test such as x == 'A' needs
            // no second instance.
            return (stOMSUpdateEffectiveInterval.m_stOMSUpdateEffectiveInterval == cUpdateEffectiveInterval);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSUpdateEffectiveInterval stOMSUpdateEffectiveInterval1, OMSUpdateEffectiveInterval stOMSUpdateEffectiveInterval2)
        {
            return (stOMSUpdateEffectiveInterval1.m_stOMSUpdateEffectiveInterval != stOMSUpdateEffectiveInterval2.m_stOMSUpdateEffectiveInterval);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSUpdateEffectiveInterval stOMSUpdateEffectiveInterval, char cUpdateEffectiveInterval)
        {
            return (stOMSUpdateEffectiveInterval.m_stOMSUpdateEffectiveInterval != cUpdateEffectiveInterval);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Always yields a string of length one; for a default instance that string holds '\0'
            // and is not empty.
            return this.m_stOMSUpdateEffectiveInterval.ToString();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            // Gives the same text as ToString, so the database form of a default instance is a
            // one-character string holding '\0'.
            return this.m_stOMSUpdateEffectiveInterval.ToString();
        }
    }
}
