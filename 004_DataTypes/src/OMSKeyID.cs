/*
 * Wraps a 64-bit integer key in a value type that converts implicitly to and from long, so either
 * one can be passed where the other is expected. Equality, the operators and hashing all work on
 * the wrapped number alone. There are two text forms: ToString puts the number into a template
 * taken from HiddenStrings.StringTable, and ToDBString gives only the number's plain digits.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace DataTypes
{

    /// <summary>
    /// Wrapper around long(int64) to represent DBString as md_OMSRawDataType = ['OMSKeyID'] from Int64.
    /// </summary>

    [StructLayout(LayoutKind.Sequential)]
    [Serializable]
    public struct OMSKeyID : IDBInterface
    {
        /// <summary>
        /// This is the only field, so a default instance holds 0 and is equal to one built from 0.
        /// </summary>
        long lKeyID;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSKeyID(long keyID)
        {
            lKeyID = keyID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSKeyID(long keyID)
        {
            return new OMSKeyID(keyID: keyID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator long (OMSKeyID omsKeyID)
        {
            return omsKeyID.lKeyID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is OMSKeyID))
                return false;

            // Execution gets here only when obj is a boxed OMSKeyID, so the unboxing cast cannot
            // throw.
            return lKeyID == ((OMSKeyID)obj).lKeyID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return lKeyID.GetHashCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator == (OMSKeyID omsKeyID1, OMSKeyID omsKeyID2)
        {
            return omsKeyID1.lKeyID == omsKeyID2.lKeyID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator != (OMSKeyID omsKeyID1, OMSKeyID omsKeyID2)
        {
            return omsKeyID1.lKeyID != omsKeyID2.lKeyID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return string.Format(HiddenStrings.StringTable.GetString(31862), this.lKeyID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            // Uses long formatting in the current culture, so 42 gives "42" and -7 gives "-7",
            // with no template text added.
            return lKeyID.ToString();
        }
    }
}
