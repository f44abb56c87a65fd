#pragma warning disable 1591

using System;


namespace Navigator.Common
{
    public partial class Convertor
    {
        public static bool CreateNewFileSet(int RecordCount, int CurrentFileSetNo)
        {
            int remainder;
            // Rounds up into sets of 50 records: 120 records gives 2 remainder 20, so 3 sets.
            long fileSetCount = Math.DivRem(RecordCount, 50, out remainder);
            if (remainder > 0)
            {
                fileSetCount++;
            }
            // Zero records gives zero sets, so the result is false for any non-negative current
            // set number.
            return fileSetCount > CurrentFileSetNo;
        }
    }
}
