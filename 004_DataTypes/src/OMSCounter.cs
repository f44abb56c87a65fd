using System;

namespace DataTypes
{
    /// <summary>
    /// Defines the struct for Counter field. The struct also defines an implicit cast operator
    /// to the type of the field within the struct. This operator helps to manipulate the value with in the 
    /// struct
    /// </summary>
    [Serializable]
    public struct OMSCounter : IDBInterface
    {
        /// <summary>
        /// Defaults to 0, so a default OMSCounter holds a zero count.
        /// </summary>
        private int m_nCounter;

        public OMSCounter(int counter)
        {
            m_nCounter = counter;
        }


        /// <summary>
        /// Cast any int value to OmsCount and then perform operations on them.
        /// </summary>
        /// <param name="nValue">Any int value</param>
        /// <returns>OmsCount which holds the int value</returns>
        public static implicit operator OMSCounter(int counter)
        {
            // The conversions are implicit in both directions, so an OMSCounter can be used in int
            // arithmetic; the result is an int that is converted back to OMSCounter on assignment.
            return new OMSCounter(counter);
        }

        /// <summary>
        /// Cast from OmsCount to int. This cast helps in using it as int types.
        /// </summary>
        /// <param name="omsCount"></param>
        /// <returns></returns>
        public static implicit operator int(OMSCounter omsCounter)
        {
            return omsCounter.m_nCounter;
        }

        /// <summary>
        /// Overriding the default method. Compares the given object with the current OmsCount object and returns true if equal
        /// false otherwise
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // A boxed int with the same value is not treated as equal; only a boxed OMSCounter can
            // match.
            if (obj == null || !(obj is OMSCounter))
            {
                return false;
            }
            return this.m_nCounter == ((OMSCounter)obj).m_nCounter;
        }

        /// <summary>
        /// Returns the Hash code of OMSCounter.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return this.m_nCounter.GetHashCode();
        }

        /// <summary>
        /// Overloading == operator for comparing two OMSCount objects for equality
        /// </summary>
        /// <param name="omsCount1"></param>
        /// <param name="omsCount2"></param>
        /// <returns></returns>
        public static bool operator ==(OMSCounter omsCounter1, OMSCounter omsCounter2)
        {
            return omsCounter1.m_nCounter == omsCounter2.m_nCounter;
        }

        /// <summary>
        /// Overloading != operator for comparing two OMSCount objects for non equality
        /// </summary>
        /// <param name="omsCount1"></param>
        /// <param name="omsCount2"></param>
        /// <returns></returns>
        public static bool operator !=(OMSCounter omsCounter1, OMSCounter omsCounter2)
        {
            return omsCounter1.m_nCounter != omsCounter2.m_nCounter;
        }

        /// <summary>
        /// Converts the counter to a string for display purpose
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Gives the same text as ToDBString for any int value, using the current culture's
            // negative sign.
            return String.Format("{0}", m_nCounter);
        }

        /// <summary>
        /// Converts the counter to a string that can be used in 
        /// data base calls
        /// </summary>
        /// <returns></returns>
        public string ToDBString()
        {
            return m_nCounter.ToString();
        }

        /// <summary>
        /// Parse the given string and convert it to a int type 
        /// and then use it to initialize the OmsCount
        /// </summary>
        /// <param name="sCount"></param>
        /// <returns></returns>
        public static OMSCounter Parse(string sCount)
        {
            // Accepts only whole numbers in the range of int; "1.0" or a value above 2147483647
            // throws, and null throws ArgumentNullException.
            return new OMSCounter(int.Parse(sCount));
        }
    }
}
