/*
 * Reads Windows performance data for the local machine and for named processes, returning single
 * numbers or dash-separated summary strings. Most getters share one PerformanceCounter: each call
 * points it at a category, counter and instance, checks that the instance exists, then takes one
 * NextValue sample, and returns 0 when the instance is missing. The virtual memory getters and the
 * NTFS reader query WMI instead, through a ManagementObjectSearcher created inside the call. The
 * summary methods call several getters in a row for the sqlservr process and join the results, and
 * InvokeMethod lets a caller pick a getter by name at run time. Dispose releases the shared
 * counter, after which no getter can be used.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;
using System.Management;

namespace Common
{
    /// <summary>
    /// One instance owns one reusable PerformanceCounter for its whole lifetime, so callers should
    /// dispose it, for example with a using block, when they are done sampling.
    /// </summary>
    public class PerformanceMonitor : IDisposable
    {
        #region Delegate definitions
        /// <summary>
        /// InstanceValueGetter matches every getter that takes an instance name and returns double,
        /// and ValueGetter matches the parameterless double getters; InvokeMethod binds names to
        /// one of these two shapes.
        /// </summary>
        private delegate double InstanceValueGetter(string instanceName);
        private delegate double ValueGetter();
        #endregion

        #region Class variables

        /// <summary>
        /// Shared by almost every getter. Each call overwrites CategoryName, CounterName and
        /// InstanceName before sampling, so a reading depends only on the settings made earlier in
        /// that same call.
        /// </summary>
        PerformanceCounter performanceCounter;

        #endregion

        #region Constructors
        public PerformanceMonitor()
        {
            // The counter starts unconfigured; it gets a category, counter and instance only when
            // the first getter runs.
            performanceCounter = new PerformanceCounter();
        }
        #endregion
        #region Get System performance counter values
        public double GetFreeVirtualMemory()
        {
            // Starts at 0 so that an empty WMI result gives 0 rather than an unassigned value.
            double freeVirtualMemorySize = default(double);
            ManagementObjectSearcher searcher;

            try
            {
                freeVirtualMemorySize = 0;
                // Win32_OperatingSystem normally yields one row for the running operating system,
                // so the loop below usually runs once.
                searcher = new ManagementObjectSearcher(new SelectQuery("Win32_OperatingSystem"));
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    // WMI reports FreeVirtualMemory in kilobytes, so a value of 2097152 means
                    // about 2 GB. If several rows came back, the last one would win.
                    freeVirtualMemorySize = Convert.ToDouble(queryObj["FreeVirtualMemory"]);
                }
                // Releases the WMI searcher before returning; the value has already been copied
                // into a local double.
                searcher.Dispose();
                return freeVirtualMemorySize;
            }
            finally
            {
                searcher = null;
            }


        }
        public double GetTotalVirtualMemorySize()
        {
            ManagementObjectSearcher searcher;
            // As in GetFreeVirtualMemory, an empty result set leaves this at 0.
            double totalVirtualMemorySize = default(double);

            try
            {

                totalVirtualMemorySize = 0;
                searcher = new ManagementObjectSearcher(new SelectQuery("Win32_OperatingSystem"));
                foreach (ManagementObject queryObj in searcher.Get())
                {

                    // TotalVirtualMemorySize is also in kilobytes, so the free value divided by
                    // this one gives the free fraction, e.g. 2097152 / 8388608 = 0.25.
                    totalVirtualMemorySize = Convert.ToDouble(queryObj["TotalVirtualMemorySize"]);

                }
                searcher.Dispose();
                return totalVirtualMemorySize;
            }
            finally
            {
                searcher = null;
            }
        }
        /// <summary>
        /// Unlike the other instance getters, this one sets CategoryName and CounterName only after
        /// the instance check, so a missing process leaves the counter's earlier settings
        /// unchanged.
        /// </summary>
        public double GetIOOtherBytesOperationPerSec(string instanceName)
        {
            PerformanceCounterCategory pc ;
            pc = new PerformanceCounterCategory("Process");
            // InstanceExists reads the current instance list of the Process category, whose
            // instance names are process names without the .exe suffix, such as sqlservr.
            if (pc.InstanceExists(instanceName) == true)
            {
                performanceCounter.CategoryName = "Process";
                performanceCounter.CounterName = "IO Other Bytes/sec";
                performanceCounter.InstanceName = instanceName;
                // IO Other Bytes/sec is a rate: NextValue divides the change since the counter's
                // previous sample by the elapsed time, so the first reading of a freshly set up
                // counter is 0.
                return performanceCounter.NextValue();
            }
            // A 0 here cannot be told apart from a real reading of 0 bytes per second.
            return 0;//default - return 0 bytes

        }
        public double GetAvailablePhysicalMemoryBytes()
        {
            PerformanceCounterCategory pc = new PerformanceCounterCategory("Memory");

            // Memory is a single-instance category, so InstanceName is set to the empty string; a
            // leftover process name from an earlier call would not match this category.
            performanceCounter.CategoryName = "Memory";
            performanceCounter.CounterName = "Available Bytes";
            performanceCounter.InstanceName = "";

            // Available Bytes is a plain value, not a rate, so a single sample gives a meaningful
            // result.
            return performanceCounter.NextValue();

        }
        #endregion
        #region Get process performance counter values
        public double GetIODataBytesOperationPerSec(string instanceName)
        {
            PerformanceCounterCategory pc = new PerformanceCounterCategory("Process");
            // Category and counter are set before the existence check, so when the instance is
            // missing the counter keeps these new names but still holds the previous call's
            // InstanceName.
            performanceCounter.CategoryName = "Process";
            performanceCounter.CounterName = "IO Data Bytes/sec";


            // The check runs against the live process list, so a process that has exited since the
            // last call returns 0 instead of throwing.
            if (pc.InstanceExists(instanceName) == true)
            {
                performanceCounter.InstanceName = instanceName;
                // IO Data Bytes/sec counts reads and writes together, and as a rate its first
                // sample after setup is 0.
                return performanceCounter.NextValue();
            }
            return 0;//default - return 0 bytes

        }
        public double GetIOWriteBytesOperationsPerSec(string instanceName)
        {
            PerformanceCounterCategory pc = new PerformanceCounterCategory("Process");
            performanceCounter.CategoryName = "Process";
            // Same pattern as the data-bytes getter, restricted to write traffic.
            performanceCounter.CounterName = "IO Write Bytes/sec";
            if (pc.InstanceExists(instanceName))
            {
                performanceCounter.InstanceName = instanceName;
                return performanceCounter.NextValue();
            }
            return 0;//default - return 0 bytes

        }
        public double GetIOReadBytesOperationsPerSec(string instanceName)
        {
            PerformanceCounterCategory pc = new PerformanceCounterCategory("Process");
            performanceCounter.CategoryName = "Process";
            // Same pattern for read traffic. The three byte getters each reconfigure the shared
            // counter, so calling them one after another samples each counter afresh.
            performanceCounter.CounterName = "IO Read Bytes/sec";

            if (pc.InstanceExists(instanceName) == true)
            {
                performanceCounter.InstanceName = instanceName;
                return performanceCounter.NextValue();
            }
            return 0;//default - return 0 bytes

        }
        public double GetIOOtherOperationsPerSec(string instanceName)
        {
            PerformanceCounterCategory pc = new PerformanceCounterCategory("Process");
            performanceCounter.CategoryName = "Process";
            // This counts operations rather than bytes, for I/O that is neither a read nor a
            // write.
            performanceCounter.CounterName = "IO Other Operations/sec";
            if (pc.InstanceExists(instanceName) == true)
            {
                //set the instance name
                performanceCounter.InstanceName = instanceName;
                return performanceCounter.NextValue();
            }
            return 0;//default - return 0 bytes

        }
        public double GetIOWriteOperationsPerSec(string instanceName)
        {
            PerformanceCounterCategory pc = new PerformanceCounterCategory("Process");
            performanceCounter.CategoryName = "Process";
            // Write operations per second; like every rate here, its first sample after
            // configuration returns 0.
            performanceCounter.CounterName = "IO Write Operations/sec";

            if (pc.InstanceExists(instanceName) == true)
            {
                //set the instance name
                performanceCounter.InstanceName = instanceName;
                return performanceCounter.NextValue();
            }
            return 0;//default - return 0 bytes

        }
        public double GetIOReadOperationsPerSec(string instanceName)
        {
            PerformanceCounterCategory pc = new PerformanceCounterCategory("Process");
            performanceCounter.CategoryName = "Process";
            // Read operations per second, following the same check-then-sample order.
            performanceCounter.CounterName = "IO Read Operations/sec";
            if (pc.InstanceExists(instanceName) == true)
            {
                //set the instance name
                performanceCounter.InstanceName = instanceName;
                return performanceCounter.NextValue();
            }
            return 0;//default - return 0 bytes

        }
        public double GetHandleCount(string instanceName)
        {
            PerformanceCounterCategory pc = new PerformanceCounterCategory("Process");
            performanceCounter.CategoryName = "Process";
            // Handle Count is a plain value, so one NextValue gives the current number of open
            // handles for the instance.
            performanceCounter.CounterName = "Handle Count";
            if (pc.InstanceExists(instanceName) == true)
            {
                performanceCounter.InstanceName = instanceName;
                return performanceCounter.NextValue();
            }
            return 0;//default - return 0 bytes

        }

        /// <summary>
        /// This overload reads the handle count of the "_Total" process instance, summed over all
        /// processes.
        /// </summary>
        public double GetHandleCount()
        {
            // _Total is the Process category's aggregate instance, so this routes through the same
            // existence check as any named process.
            return GetHandleCount("_Total");

        }
        public double GetPoolNonPagedBytes(string instanceName)
        {
            PerformanceCounterCategory pc = new PerformanceCounterCategory("Process");

            performanceCounter.CategoryName = "Process";
            // Nonpaged pool bytes charged to the instance, read as a single raw value.
            performanceCounter.CounterName = "Pool Nonpaged Bytes";
            if (pc.InstanceExists(instanceName) == true)
            {
                //set the instance name
                performanceCounter.InstanceName = instanceName;
                return performanceCounter.NextValue();
            }
            return 0;//default - return 0 bytes
        }
        public double GetPoolPagedBytes(string instanceName)
        {
            PerformanceCounterCategory pc = new PerformanceCounterCategory("Process");

            performanceCounter.CategoryName = "Process";
            // Paged pool bytes charged to the instance, read the same way.
            performanceCounter.CounterName = "Pool Paged Bytes";
            if (pc.InstanceExists(instanceName) == true)
            {
                //set the instance name
                performanceCounter.InstanceName = instanceName;
                return performanceCounter.NextValue();
            }
            return 0;//default - return 0 bytes

        }
        public double GetElapsedTime(string instanceName)
        {
            PerformanceCounterCategory pc = new PerformanceCounterCategory("Process");
            performanceCounter.CategoryName = "Process";
            // Elapsed Time is the number of seconds since the process started, taken from one
            // sample.
            performanceCounter.CounterName = "Elapsed Time";
            if (pc.InstanceExists(instanceName) == true)
            {
                performanceCounter.InstanceName = instanceName;
                return performanceCounter.NextValue();
            }
            return 0;//default - return 0 bytes

        }
        public double GetPriorityBase(string instanceName)
        {
            PerformanceCounterCategory pc = new PerformanceCounterCategory("Process");
            performanceCounter.CategoryName = "Process";
            // Priority Base is the base scheduling priority of the process, returned as a double.
            performanceCounter.CounterName = "Priority Base";
            if (pc.InstanceExists(instanceName) == true)
            {
                performanceCounter.InstanceName = instanceName;
                return performanceCounter.NextValue();
            }
            return 0;//default - return 0 bytes

        }
        public double GetThreadCount(string instanceName)
        {
            PerformanceCounterCategory pc = new PerformanceCounterCategory("Process");
            performanceCounter.CategoryName = "Process";
            // Thread Count for one process; the parameterless overload below reads a different,
            // machine-wide counter.
            performanceCounter.CounterName = "Thread Count";
            if (pc.InstanceExists(instanceName) == true)
            {
                performanceCounter.InstanceName = instanceName;
                return performanceCounter.NextValue();
            }
            return 0;//default - return 0 bytes

        }

        public double GetThreadCount()
        {
            // This goes to the System category's Threads counter, not to Thread Count on the
            // Process _Total instance, so the two overloads take their values from different
            // counters.
            return GetTotalThreadCount();

        }
        public double GetPrivateBytes(string instanceName)
        {
            PerformanceCounterCategory pc = new PerformanceCounterCategory("Process");
            performanceCounter.CategoryName = "Process";
            // Private Bytes is memory committed to the process that no other process shares.
            performanceCounter.CounterName = "Private Bytes";
            if (pc.InstanceExists(instanceName) == true)
            {
                performanceCounter.InstanceName = instanceName;
                return performanceCounter.NextValue();
            }
            return 0;//default - return 0 bytes

        }
        public double GetPageFileBytes(string instanceName)
        {
            PerformanceCounterCategory pc = new PerformanceCounterCategory("Process");
            performanceCounter.CategoryName = "Process";
            // Page File Bytes is the pagefile space the process currently uses.
            performanceCounter.CounterName = "Page File Bytes";
            if (pc.InstanceExists(instanceName) == true)
            {
                performanceCounter.InstanceName = instanceName;
                return performanceCounter.NextValue();
            }
            return 0;//default - return 0 bytes

        }
        public double GetPageFileBytesPeak(string instanceName)
        {
            PerformanceCounterCategory pc = new PerformanceCounterCategory("Process");
            performanceCounter.CategoryName = "Process";
            // The peak version reports the largest Page File Bytes value seen for the instance.
            performanceCounter.CounterName = "Page File Bytes Peak";
            if (pc.InstanceExists(instanceName) == true)
            {
                performanceCounter.InstanceName = instanceName;
                return performanceCounter.NextValue();
            }
            return 0;//default - return 0 bytes

        }
        public double GetProcessID(string instanceName)
        {
            PerformanceCounterCategory pc = new PerformanceCounterCategory("Process");
            performanceCounter.CategoryName = "Process";
            // The process ID comes back as a double, e.g. 4312.0; callers that need an int must
            // convert it. A 0 result matches both a missing instance and the Idle process, whose
            // ID is 0.
            performanceCounter.CounterName = "ID Process";
            if (pc.InstanceExists(instanceName) == true)
            {
                performanceCounter.InstanceName = instanceName;
                return performanceCounter.NextValue();
            }
            return 0;//default - return 0 bytes

        }
        public double GetPrivilegedTime()
        {
            PerformanceCounterCategory pc = new PerformanceCounterCategory("Process");
            // The check guards against _Total being absent from the Process category; then the
            // counter is pointed at it.
            if (pc.InstanceExists("_Total") == false)
                return 0;
            performanceCounter.CategoryName = "Process";
            // Process-category percentages are measured per logical processor, so the _Total value
            // can go above 100 on a machine with several processors.
            performanceCounter.CounterName = "% Privileged Time";
            performanceCounter.InstanceName = "_Total";
            return performanceCounter.NextValue();

        }

        public double GetUserTime()
        {
            PerformanceCounterCategory pc = new PerformanceCounterCategory("Process");

            // Same guard as GetPrivilegedTime; user time on _Total is the sum over all processes.
            if (pc.InstanceExists("_Total") == false)
                return 0;
            performanceCounter.CategoryName = "Process";
            performanceCounter.CounterName = "% User Time";
            performanceCounter.InstanceName = "_Total";
            return performanceCounter.NextValue();

        }
        /// <summary>
        /// Like the other instance getters, this one and GetProcessorTime(string) return 0 for an
        /// unknown or exited process.
        /// </summary>
        public double GetUserTime(string instanceName)
        {
            PerformanceCounterCategory pc = new PerformanceCounterCategory("Process");
            // The check comes first here, so a missing instance returns before the shared counter
            // is touched.
            if (pc.InstanceExists(instanceName) == false)
                return 0;
            performanceCounter.CategoryName = "Process";
            // % User Time is a rate-based percentage, so it needs two samples and the first call
            // after setup reads 0.
            performanceCounter.CounterName = "% User Time";
            performanceCounter.InstanceName = instanceName;
            return performanceCounter.NextValue();

        }
        public double GetProcessorTime()
        {
            PerformanceCounterCategory pc = new PerformanceCounterCategory("Process");
            // Same order as GetUserTime(): check _Total, then configure and sample.
            if (pc.InstanceExists("_Total") == false)
                return 0;
            performanceCounter.CategoryName = "Process";
            performanceCounter.CounterName = "% Processor Time";
            // % Processor Time on _Total is the summed CPU time of all processes, with the same
            // per-processor scaling noted for privileged time.
            performanceCounter.InstanceName = "_Total";
            return performanceCounter.NextValue();

        }
        public double GetProcessorTime(string instanceName)
        {
            PerformanceCounterCategory pc = new PerformanceCounterCategory("Process");
            // With a named instance, such as a process that has exited, a failed check returns 0
            // without changing the counter.
            if (pc.InstanceExists(instanceName) == false)
                return 0;
            performanceCounter.CategoryName = "Process";
            performanceCounter.CounterName = "% Processor Time";
            performanceCounter.InstanceName = instanceName;
            return performanceCounter.NextValue();

        }
        public double GetWorkingSet(string instanceName)
        {
            PerformanceCounterCategory pc = new PerformanceCounterCategory("Process");

            performanceCounter.CategoryName = "Process";
            // Working Set is the current set of physical memory pages of the process, in bytes.
            performanceCounter.CounterName = "Working Set";

            if (pc.InstanceExists(instanceName) == true)
            {

                performanceCounter.InstanceName = instanceName;

                return performanceCounter.NextValue();
            }
            return 0;//default - return 0 bytes

        }
        public double GetWorkingSetPeak(string instanceName)
        {
            PerformanceCounterCategory pc = new PerformanceCounterCategory("Process");

            performanceCounter.CategoryName = "Process";
            // The peak counter keeps the largest working set size seen for the process.
            performanceCounter.CounterName = "Working Set Peak";


            if (pc.InstanceExists(instanceName) == true)
            {

                performanceCounter.InstanceName = instanceName;

                return performanceCounter.NextValue();
            }
            return 0;//default - return 0 bytes

        }
        public double GetPageFaults(string instanceName)
        {
            PerformanceCounterCategory pc = new PerformanceCounterCategory("Process");

            performanceCounter.CategoryName = "Process";
            // Page Faults/sec is a rate, so its first sample after configuration returns 0.
            performanceCounter.CounterName = "Page Faults/sec";
            if (pc.InstanceExists(instanceName) == true)
            {

                performanceCounter.InstanceName = instanceName;

                return performanceCounter.NextValue();
            }
            return 0;//default - return 0 bytes

        }
        /// <summary>
        /// This reads the machine-wide thread total from the single-instance System category, so
        /// it clears InstanceName.
        /// </summary>
        public double GetTotalThreadCount()
        {

            PerformanceCounterCategory pc = new PerformanceCounterCategory("Thread");

            // System is a single-instance category, so the empty InstanceName below is needed for
            // the read to succeed.
            performanceCounter.CategoryName = "System";
            performanceCounter.CounterName = "Threads";
            performanceCounter.InstanceName = "";
            // This gives the machine-wide thread count, e.g. 1400, with no existence check because
            // the System category has no instances to look up.
            return performanceCounter.NextValue();

        }
        /// <summary>
        /// Like GetTotalThreadCount, this reads the System category and clears InstanceName.
        /// </summary>
        public double GetTotalProcessCount()
        {

            PerformanceCounterCategory pc = new PerformanceCounterCategory("Process");
            // The Processes counter in the System category counts the processes running on the
            // machine.
            performanceCounter.CategoryName = "System";
            performanceCounter.CounterName = "Processes";
            performanceCounter.InstanceName = "";
            return performanceCounter.NextValue();
        }
        #endregion
        #region
        /// <summary>
        /// This function collects metrics for the "host" type of performance counters.
        /// In particular, the information gathered is listed below:
        /// Handle Count
        /// Thread Count
        /// Total Thread Count
        /// </summary>
        /// <param name="m_ProcessName">Not used; the counters are read for the sqlservr process.</param>
        /// <returns>Information about the collected metrics in string form</returns>
        public string GetHostPerformanceCounterInformation(string m_ProcessName)
        {
            double handle;
            double threads;
            double totalThreads;
            double memory;


            // Each call below reconfigures the shared counter in turn, so the values are taken one
            // after another, not at one instant.
            handle = GetHandleCount("sqlservr");
            threads = GetThreadCount("sqlservr");
            totalThreads = GetTotalThreadCount();
            memory = GetAvailablePhysicalMemoryBytes();

            string perfHostInfo;
            // Doubles are turned into text with the current culture, so a result looks like
            // HandleCount=512-ThreadCount=60-TotalThreadCount=1400- with a trailing dash after the
            // last pair.
            perfHostInfo = "HandleCount=" + handle +
                   "-ThreadCount=" + threads +
                   "-TotalThreadCount=" + totalThreads +
                   "-";
            return perfHostInfo;
        }
        /// <summary>
        /// This function collects the performance counters of the sqlservr process.
        /// A list with all the performance counters gathered is given below:
        /// Process ID--Page Faults--Working Set--Working Set Peak--Pool Paged--Pool Non-Paged--Page File Bytes
        /// </summary>
        /// <param name="m_ProcessName">Not used; the counters are read for the sqlservr process.</param>
        /// <returns>Information about the collected metrics in string form</returns>
        public string GetProcessPerformanceCounterInformation(string m_ProcessName)
        {
            string perfHostInfo;
            double workingset;
            double workingsetpeak;
            double pagefaults;
            double poolPaged;
            double poolNonPaged;
            double Process_ID;
            double threadCount;
            double pagefilebytes;


            // Each getter returns 0 if sqlservr is not running, so a result of all zeros points to
            // a missing process.
            Process_ID = GetProcessID("sqlservr");
            workingset = GetWorkingSet("sqlservr");
            workingsetpeak = GetWorkingSetPeak("sqlservr");
            // Page faults per second is a rate, so on the first call through this method it reads
            // 0.
            pagefaults = GetPageFaults("sqlservr");
            poolPaged = GetPoolPagedBytes("sqlservr");
            poolNonPaged = GetPoolNonPagedBytes("sqlservr");

            threadCount = GetThreadCount("sqlservr");
            pagefilebytes = GetPageFileBytes("sqlservr");



            // The key FilePageFault carries the page faults per second value and FilePageFileBytes
            // carries the pagefile bytes; a result looks like
            // ProcessID=4312-FilePageFault=0-WorkingSet=...- with each pair closed by a dash.
            perfHostInfo = "ProcessID=" + Process_ID +
                   "-FilePageFault=" + pagefaults +
                   "-WorkingSet=" + workingset +
                   "-WorkingSetPeak=" + workingsetpeak +
                   "-PoolPaged=" + poolPaged +
                   "-PoolNonPaged=" + poolNonPaged +
                   "-FilePageFileBytes=" + pagefilebytes +
                   "-";
            return perfHostInfo;
        }

        /// <summary>
        /// This function collects the percentage of time spent by the garbage collector;
        /// the value pulled is from the .Net CLR.Memory performance counter
        /// </summary>
        /// <param name="instanceName">Process instance name</param>
        /// <returns>Percentage of time in GC, or 0 if the instance does not exist</returns>
        public float GetPercentageTimeInGC(string instanceName)
        {
            // Instance names in this category are process names, so the same names used for the
            // Process category are used here.
            PerformanceCounterCategory pc = new PerformanceCounterCategory(".NET CLR Memory");

            performanceCounter.CategoryName = ".NET CLR Memory";
            performanceCounter.CounterName = "% Time in GC";
            if (pc.InstanceExists(instanceName) == true)
            {
                performanceCounter.InstanceName = instanceName;
                // NextValue already returns float, which matches this method's return type without
                // a cast.
                return performanceCounter.NextValue();
            }
            return 0;//default - return 0 bytes
        }

        /// <summary>
        /// This function collects the total number of messages queued 
        /// up on a given queue. Uses the MSMQ performance counter located 
        /// under the MSMQQueue
        /// </summary>
        /// <param name="instanceName">Queue path name</param>
        /// <returns>Total number of messages queued up</returns>
        public float GetMessageCount(string instanceName)
        {
            // The category and counter are set before the queue check, as in most getters above.
            PerformanceCounterCategory pc = new PerformanceCounterCategory("MSMQQueue");

            performanceCounter.CategoryName = "MSMQQueue";
            performanceCounter.CounterName = "Messages in Queue";

            if (pc.InstanceExists(instanceName) == true)
            {
                //set the instance name
                performanceCounter.InstanceName = instanceName;
                // Messages in Queue is a plain count, so one sample gives the current queue
                // length.
                return performanceCounter.NextValue();
            }
            return 0;//default - return 0 bytes

        }


        /// <summary>
        /// Reads one NTFS volume counter through WMI rather than through the shared
        /// PerformanceCounter, selecting it by name after every column has been read.
        /// </summary>
        private double GetNTFSCounter(int instance, string counterName)
        {
            double bytesInUse;
            double bytesInUseBase;
            double bytesUsed;
            double filesDeleted;
            double filesOpened;
            double filesOpenedTotal;
            double fragmentationFactor;
            double freeSpace;
            double freeSpaceAllocated;
            double mftRecordsInUse;
            double totalReads;
            double totalReadBytes;
            System.Management.ManagementObjectSearcher ntfsQuery;

            // The int is written as decimal text into the Name filter, so instance 3 gives
            // Name="3" in the WQL query.
            ntfsQuery = new System.Management.ManagementObjectSearcher(new SelectQuery("select * from Win32_PerfFormattedData_NTFSDRV_LogicalDiskNTFSVolume where Name=\"" + instance + "\""));

            // All values start at 0 so that a query with no matching row returns 0 for any counter
            // name.
            bytesInUse = 0;
            bytesInUseBase = 0;
            bytesUsed = 0;
            filesDeleted = 0;
            filesOpened = 0;
            filesOpenedTotal = 0;
            fragmentationFactor = 0;
            freeSpace = 0;
            freeSpaceAllocated = 0;
            mftRecordsInUse = 0;
            totalReads = 0;
            totalReadBytes = 0;

            // Every listed column is converted on each row; if several rows match, the last row's
            // values are kept.
            foreach (System.Management.ManagementObject queryObj in ntfsQuery.Get())
            {
                bytesInUse = Convert.ToDouble(queryObj["BytesInUse"]);
                bytesInUseBase = Convert.ToDouble(queryObj["BytesInUse_Base"]);
                bytesUsed = Convert.ToDouble(queryObj["BytesUsed"]);
                filesDeleted = Convert.ToDouble(queryObj["FilesDeleted"]);
                filesOpened = Convert.ToDouble(queryObj["FilesOpened"]);
                filesOpenedTotal = Convert.ToDouble(queryObj["FilesOpenedTotal"]);
                fragmentationFactor = Convert.ToDouble(queryObj["FragmentationFactor"]);
                freeSpace = Convert.ToDouble(queryObj["FreeSpace"]);
                freeSpaceAllocated = Convert.ToDouble(queryObj["FreeSpaceAllocated"]);
                mftRecordsInUse = Convert.ToDouble(queryObj["MFTRecordsInUse"]);
                totalReads = Convert.ToDouble(queryObj["TotalReads"]);
                totalReadBytes = Convert.ToDouble(queryObj["TotalReadBytes"]);
            }
            // The searcher is released before the switch, which needs only the local copies.
            ntfsQuery.Dispose();
            ntfsQuery = null;

            // The switch compares exactly and is case-sensitive, so "FreeSpace" matches but
            // "freespace" falls through to the final return.
            switch (counterName)
            {
                case "BytesInUse":
                    return bytesInUse;

                case "BytesInUse_Base":
                    return bytesInUseBase;

                case "BytesUsed":
                    return bytesUsed;

                case "FilesDeleted":
                    return filesDeleted;

                case "FilesOpened":
                    return filesOpened;

                case "FilesOpenedTotal":
                    return filesOpenedTotal;

                case "FragmentationFactor":
                    return fragmentationFactor;

                case "FreeSpace":
                    return freeSpace;

                case "FreeSpaceAllocated":
                    return freeSpaceAllocated;

                case "MFTRecordsInUse":
                    return mftRecordsInUse;

                case "TotalReads":
                    return totalReads;

                case "TotalReadBytes":
                    return totalReadBytes;
            }
            // Reached for any counter name not listed in the switch, giving 0.
            return 0;

        }
        #endregion
        #region
        public void Dispose()
        {
            // The null check makes a second Dispose call do nothing.
            if (performanceCounter != null)
            {
                // Close releases the counter's resources and Dispose finishes the cleanup; the
                // field is then cleared, so any getter called afterwards throws a
                // NullReferenceException.
                performanceCounter.Close();
                performanceCounter.Dispose();
            }
            performanceCounter = null;
        }

        /// <summary>
        /// Selects a getter by its exact method name; the method must return double, since both
        /// delegate types here return double, and Param must not be null because its Length is read
        /// first.
        /// </summary>
        public double InvokeMethod(string MethodName, string Param)
        {
            // An empty Param picks the parameterless overload: InvokeMethod("GetProcessorTime",
            // "") runs GetProcessorTime() on _Total, while InvokeMethod("GetProcessorTime",
            // "sqlservr") runs the string overload for that process.
            if (Param.Length == 0)
            {
                // CreateDelegate picks the overload whose signature matches ValueGetter; an empty
                // argument array fits a method with no parameters.
                return (double)Delegate.CreateDelegate(typeof(ValueGetter), this, MethodName).DynamicInvoke(new string[] { });
            }
            else
            {
                // CreateDelegate picks the overload matching InstanceValueGetter, and the
                // one-element array carries Param as the instance name; the result is unboxed to
                // double.
                return (double)Delegate.CreateDelegate(typeof(InstanceValueGetter), this, MethodName).DynamicInvoke(new string[] { Param });
            }
        }
        public string GetBusinessPerformanceCountersInfo(string m_ProcessName)
        {
            string perfHostInfo;
            // The number is joined in as text, so the result is always
            // %moname%CLRPerCents:CLR_PerCents_General:GCPerCents-%val%100%moname%, and the
            // argument has no effect on it.
            perfHostInfo = "%moname%CLRPerCents:CLR_PerCents_General:GCPerCents-%val%" + 100 + "%moname%";
            return perfHostInfo;

        }

        #endregion

    }
}
