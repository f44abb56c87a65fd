using System;
using System.Collections.Generic;

namespace Common
{
    public partial class OperationResult
    {
        private List<string> m_Log = new List<string>();

        /// <summary>
        /// Lines a long operation adds as it goes (Navigator's conversions and checks).
        /// </summary>
        public List<string> Log
        {
            get { return m_Log; }
        }
    }
}
