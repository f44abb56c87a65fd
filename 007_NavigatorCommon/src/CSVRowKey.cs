/*
 * Key made of three strings (exchange, contract name, date) that compares and hashes by value, so
 * equal triples match as dictionary or set keys.
 */
using System;

namespace Navigator.Common
{
    public class CSVRowKey
    {
        private string exchange;
        private string contractName;
        private string date;

        /// <summary>
        /// The empty-string defaults are overwritten at once, so null arguments stay null.
        /// </summary>
        public CSVRowKey(string ex, string contract, string date)
        {
            this.exchange = string.Empty;
            this.contractName = string.Empty;
            this.date = string.Empty;
            this.exchange = ex;
            this.contractName = contract;
            this.date = date;
        }

        public override bool Equals(Object obj)
        {
            CSVRowKey other = obj as CSVRowKey;
            if (other == null)
            {
                return false;
            }
            // Comparison is ordinal and case-sensitive. A null field on this instance throws
            // instead of returning false.
            return exchange.Equals(other.exchange) && date.Equals(other.date) && contractName.Equals(other.contractName);
        }

        public override int GetHashCode()
        {
            // XOR ignores field order, so keys whose values are swapped between fields hash alike
            // but still compare unequal.
            return this.date.GetHashCode() ^ this.exchange.GetHashCode() ^ this.contractName.GetHashCode();
        }
    }
}
