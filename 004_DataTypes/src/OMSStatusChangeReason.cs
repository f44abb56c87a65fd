/*
 * Holds a status-change reason as text of at most 128 characters, with a fixed-size layout for
 * interop marshalling. Both constructors cut longer input to its first 128 characters, and the
 * implicit conversions and Parse all go through them, so every constructed instance keeps the cap.
 * A default instance holds null, which the text accessors turn into an empty string, while
 * equality still tells it apart from an instance built from an empty string.
 */
namespace DataTypes
{
    using System;
    using System.Runtime.InteropServices;

    [Serializable]
    public struct OMSStatusChangeReason : IDBInterface
    {
        /// <summary>
        /// The cap of 128 characters; Length returns the same number as a literal rather than
        /// reading this constant, so the two have to change together.
        /// </summary>
        private const int m_cMaxOMSStatusChangeReasonLength = 0x80;
        /// <summary>
        /// SizeConst is one more than the cap because a by-value string buffer reserves its last
        /// slot for the terminating null, so a full 128-character reason still fits when
        /// marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x81)]
        private string m_sOMSStatusChangeReason;

        public static int Length
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return 0x80;
            }
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OMSStatusChangeReason(string sStatusChangeReason)
        {
            // Keeps at most the first 128 characters: a 200-character string is cut to 128, while
            // a 10-character one is kept whole because Math.Min(10, 128) is 10. A null argument
            // throws when its Length is read.
            this.m_sOMSStatusChangeReason = sStatusChangeReason.Substring(0, Math.Min(Convert.ToInt32(sStatusChangeReason.Length), 0x80));
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OMSStatusChangeReason(char[] sStatusChangeReason)
        {
            // Copies the first Math.Min(length, 128) elements into a new string, so later changes
            // to the array do not affect this value; null characters inside that range are kept. A
            // null array throws.
            this.m_sOMSStatusChangeReason = new string(sStatusChangeReason, 0, Math.Min(Convert.ToInt32(sStatusChangeReason.Length), 0x80));
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit operator OMSStatusChangeReason(string sStatusChangeReason)
        {
            return new OMSStatusChangeReason(sStatusChangeReason);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit operator OMSStatusChangeReason(char[] sStatusChangeReason)
        {
            return new OMSStatusChangeReason(sStatusChangeReason);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit operator string(OMSStatusChangeReason stOMSStatusChangeReason)
        {
            // A default instance never ran a constructor, so its field is null; this keeps the
            // string conversion from ever returning null.
            if (stOMSStatusChangeReason.m_sOMSStatusChangeReason == null)
            {
                return string.Empty;
            }
            return stOMSStatusChangeReason.m_sOMSStatusChangeReason;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if ((obj != null) && (obj is OMSStatusChangeReason))
            {
                // Compares the stored text ordinally, so a default instance (null) differs from
                // one built from an empty string, and a value made from a 200-character string
                // differs from another value holding all 200 characters.
                return (this.m_sOMSStatusChangeReason == ((OMSStatusChangeReason) obj).m_sOMSStatusChangeReason);
            }
            return false;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            if (this.m_sOMSStatusChangeReason == null)
            {
                return 0;
            }
            return this.m_sOMSStatusChangeReason.GetHashCode();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSStatusChangeReason stOMSStatusChangeReason1, OMSStatusChangeReason stOMSStatusChangeReason2)
        {
            return (stOMSStatusChangeReason1.m_sOMSStatusChangeReason == stOMSStatusChangeReason2.m_sOMSStatusChangeReason);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSStatusChangeReason stOMSStatusChangeReason, string sStatusChangeReason)
        {
            // Compares against the stored, possibly truncated text, not the text the value was
            // built from; a default instance compared with a null string gives true.
            return (stOMSStatusChangeReason.m_sOMSStatusChangeReason == sStatusChangeReason);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSStatusChangeReason stOMSStatusChangeReason1, OMSStatusChangeReason stOMSStatusChangeReason2)
        {
            return (stOMSStatusChangeReason1.m_sOMSStatusChangeReason != stOMSStatusChangeReason2.m_sOMSStatusChangeReason);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSStatusChangeReason stOMSStatusChangeReason, string sStatusChangeReason)
        {
            return (stOMSStatusChangeReason.m_sOMSStatusChangeReason != sStatusChangeReason);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            if (this.m_sOMSStatusChangeReason == null)
            {
                return string.Empty;
            }
            return this.m_sOMSStatusChangeReason;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static OMSStatusChangeReason Parse(string sStatusChangeReason)
        {
            return new OMSStatusChangeReason(sStatusChangeReason);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            if (this.m_sOMSStatusChangeReason == null)
            {
                return string.Empty;
            }
            return this.m_sOMSStatusChangeReason;
        }
    }
}
