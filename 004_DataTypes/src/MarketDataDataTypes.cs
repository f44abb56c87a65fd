/*
 * Defines three small value types for trade and order data, each wrapping a single private field
 * with no shared state. BitFlags holds a TRADE_STATUS bit set and lets callers combine, test, set
 * and clear flags through operators and methods. OMSStatePincode and OMSSessionID wrap a text
 * value of at most 40 characters and an int. They use sequential, 1-byte-packed layouts so they
 * can be marshaled as fixed-size blocks, and they convert implicitly to and from string or int.
 * Each also offers ToDBString, a plain form for database use that differs from ToString only for
 * the session ID.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace DataTypes
{
    public struct BitFlags
    {
        /// <summary>
        /// Read-only view of the stored flags; the operators below work through it and convert
        /// their TRADE_STATUS result back with the implicit conversion further down.
        /// </summary>
        public TRADE_STATUS Value { [MethodImpl(MethodImplOptions.NoInlining)] get { return m_Value; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BitFlags operator |(BitFlags left, BitFlags right)
        {
            return (BitFlags)(left.Value | right.Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BitFlags operator |(BitFlags left, TRADE_STATUS right)
        {
            return (BitFlags)(left.Value | right);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BitFlags operator &(BitFlags left, BitFlags right)
        {
            return (BitFlags)(left.Value & right.Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BitFlags operator &(BitFlags left, TRADE_STATUS right)
        {
            return (BitFlags)(left.Value & right);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BitFlags operator ~(BitFlags val)
        {
            return (BitFlags)(~ val.Value);
        }

        /// <summary>
        /// Tests containment, not equality: it is true when every bit of val is also set here. For
        /// example, with APPROVED and ORIGINAL set, comparing against APPROVED alone is true. A val
        /// of zero always compares true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(BitFlags bitFlags, TRADE_STATUS val)
        {
            if((bitFlags.Value & val) == val)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Exact negation of the == above: true when at least one bit of val is missing, even if
        /// the other bits are set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(BitFlags bitFlags, TRADE_STATUS val)
        {
            if((bitFlags.Value & val) != val)
            {
                return true;
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if(obj == null || ((obj is BitFlags) == false))
            {
                return false;
            }
            else
            {
                return (this.m_Value.Equals(((BitFlags)obj).Value));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return this.m_Value.GetHashCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator BitFlags(TRADE_STATUS val)
        {
            return new BitFlags(val);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator TRADE_STATUS(BitFlags val)
        {
            return val.Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BitFlags(TRADE_STATUS val)
        {
            m_Value = val;
        }

        /// <summary>
        /// Returns true as soon as one argument has all its bits set, checked in order. An empty
        /// argument list returns false, and a zero argument counts as set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsFlagSetOR(params TRADE_STATUS[] vals)
        {
            foreach(var val in vals)
            {
                if((this.m_Value & val) == val)

                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Every argument must have all its bits set; the loop stops at the first miss. An empty
        /// argument list leaves bRet at true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsFlagSetAND(params TRADE_STATUS[] vals)
        {
            bool bRet = true;

            foreach(var val in vals)
            {
                if((this.m_Value & val) != val)
                {
                    bRet = false;
                    break;
                }
            }

            return bRet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsFlagSet(TRADE_STATUS val)
        {
            if((this.m_Value & val) == val)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Set and Unset change this struct in place, so calling them on a copy, such as a value
        /// read from a property or a readonly field, changes only that copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Set(TRADE_STATUS val)
        {
            m_Value = m_Value | val;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Set(params TRADE_STATUS[] vals)
        {
            foreach(var val in vals)
            {
                m_Value = m_Value | val;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Unset(TRADE_STATUS val)
        {
            this.m_Value = this.m_Value & (~ val);
        }

        /// <summary>
        /// Unlike Set, this overload takes a plain array rather than params, so callers must build
        /// the array themselves. Each entry clears its bits and leaves the others untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Unset(TRADE_STATUS[] vals)
        {
            foreach(var val in vals)
            {
                this.m_Value = this.m_Value & (~ val);
            }
        }

        /// <summary>
        /// Clears every bit to the zero value of TRADE_STATUS. The enum does not need to name zero
        /// for this to work.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnsetAll()
        {
            this.m_Value = (TRADE_STATUS)0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // The "F" format lists the set flag names comma-separated; the number follows in
            // parentheses, e.g. "ORIGINAL, APPROVED(9)".
            return (Enum.Format(typeof(TRADE_STATUS), this.m_Value, "F") + "(" + ((short)this.Value).ToString() + ")");
        }

        /// <summary>
        /// A default BitFlags has this at zero, so no flags are set until Set or a conversion
        /// supplies some.
        /// </summary>
        private TRADE_STATUS m_Value;
    }

    /// <summary>
    /// Size 41 is 40 characters plus one terminator byte, matching SizeConst 0x29 on the field
    /// below.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 41, Pack = 1, CharSet = CharSet.Ansi)]
    [Serializable()]
    public struct OMSStatePincode: IDBInterface
    {
        /// <summary>
        /// Maximum stored character count; the constructors truncate to this, one less than the
        /// marshaled buffer size.
        /// </summary>
        public static int Length { [MethodImpl(MethodImplOptions.NoInlining)] get { return 40; } }

        /// <summary>
        /// Keeps at most the first 40 characters, so a 45-character input loses its last 5. A null
        /// argument throws, because Length is read before anything else.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSStatePincode(string sStatePincode)
        {
            m_sStatePincode = sStatePincode.Substring(0, Math.Min(sStatePincode.Length, 40));
        }

        /// <summary>
        /// Copies at most 40 characters from the array start. A null array throws for the same
        /// reason as the string constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSStatePincode(char[] sStatePincode)
        {
            m_sStatePincode = new string(sStatePincode, 0, Math.Min(sStatePincode.Length, 40));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSStatePincode(string sStatePincode)
        {
            return new OMSStatePincode(sStatePincode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSStatePincode(char[] sStatePincode)
        {
            return new OMSStatePincode(sStatePincode);
        }

        /// <summary>
        /// A default-constructed value holds null, so this returns the empty string rather than
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator string(OMSStatePincode stOMSStatePincode)
        {
            if(stOMSStatePincode.m_sStatePincode != null)
            {
                return stOMSStatePincode.m_sStatePincode;
            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Compares the ToString forms, so a default instance equals one built from "". The ==
        /// operator compares the raw fields instead, where null and "" differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if(obj == null || ((obj is OMSStatePincode) == false))
            {
                return false;
            }
            else
            {
                return (String.Equals(this.ToString(), obj.ToString()));
            }
        }

        /// <summary>
        /// A null field hashes to 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            if(this.m_sStatePincode != null)
            {
                return this.m_sStatePincode.GetHashCode();
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// String == is an ordinal, case-sensitive comparison of the stored fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSStatePincode stOMSStatePincode1, OMSStatePincode stOMSStatePincode2)
        {
            return (stOMSStatePincode1.m_sStatePincode == stOMSStatePincode2.m_sStatePincode);
        }

        /// <summary>
        /// Compares the stored field directly against a plain string, so a default instance equals
        /// null here but not "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSStatePincode stOMSStatePincode, string sStatePincode)
        {
            return (stOMSStatePincode.m_sStatePincode == sStatePincode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSStatePincode stOMSStatePincode1, OMSStatePincode stOMSStatePincode2)
        {
            return (stOMSStatePincode1.m_sStatePincode != stOMSStatePincode2.m_sStatePincode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSStatePincode stOMSStatePincode, string sStatePincode)
        {
            return (stOMSStatePincode.m_sStatePincode != sStatePincode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            if(this.m_sStatePincode != null)
            {
                return this.m_sStatePincode;
            }
            else
            {
                return String.Empty;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            if(this.m_sStatePincode != null)
            {
                return this.m_sStatePincode;
            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// ByValTStr marshals the string into a fixed 41-byte ANSI buffer with a terminator. This
        /// is why the constructors cap the length at 40.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 0x29)]
        private string m_sStatePincode;
    }

    /// <summary>
    /// Size 4 is exactly the wrapped int, so the struct marshals like a bare 32-bit integer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4, Pack = 1, CharSet = CharSet.Ansi)]
    [Serializable()]
    public struct OMSSessionID: IDBInterface
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSSessionID(int nSessionId)
        {
            m_Value = nSessionId;
        }

        /// <summary>
        /// The implicit conversions in both directions let an OMSSessionID be passed wherever an
        /// int is expected and the reverse.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSSessionID(int nSessionId)
        {
            return new OMSSessionID(nSessionId);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator int(OMSSessionID stOMSSessionId)
        {
            return stOMSSessionId.m_Value;
        }

        /// <summary>
        /// Equal only to another boxed OMSSessionID holding the same number. A boxed int is
        /// rejected even if the number matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if(obj == null || ((obj is OMSSessionID) == false))
            {
                return false;
            }
            else
            {
                return (this.m_Value == ((OMSSessionID)obj).m_Value);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return this.m_Value.GetHashCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSSessionID stOMSSessionId1, OMSSessionID stOMSSessionId2)
        {
            return (stOMSSessionId1.m_Value == stOMSSessionId2.m_Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSSessionID stOMSSessionId1, OMSSessionID stOMSSessionId2)
        {
            return (stOMSSessionId1.m_Value != stOMSSessionId2.m_Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Display form comes from a format string in DATATYPECONSTANTS; use ToDBString where the
            // bare number is needed.
            return (String.Format(DATATYPECONSTANTS.gsKey_17791, this.m_Value));
        }

        /// <summary>
        /// Plain decimal text of the number from int.ToString, with none of the display formatting
        /// used by ToString.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            return (this.m_Value.ToString());
        }

        private int m_Value;
    }
}
