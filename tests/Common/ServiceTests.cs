/*
 * Covers the service-side helpers: performance counters, a periodic statistics logger, database
 * access failures, connection-string parsing, the compressor wrapper, attribute-driven DataTable
 * mapping, a named flag set and reflection over public members. Many tests pin what the helpers
 * return when the host lacks a resource, such as counters, a database server or a compression
 * licence. The statistics test polls its output file because the logger writes on its own schedule
 * between Start and Stop.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Common;
using Xunit;

namespace Tests
{
    public class ServiceTests
    {
        /// <summary>
        /// Public fields with a self-referencing Parent let the member test check how a reference
        /// cycle is handled.
        /// </summary>
        public class Node { public string Name; public Node Parent; }

        [Fact]
        public void AppPerformanceKeepsCustomCounters()
        {
            AppPerformance perf = new AppPerformance("CommonTests", new[] { "Tasks" });
            // 5 is set, Increment raises it to 6, and the overload without a value adds one more,
            // giving the 7 asserted below.
            perf.Update("Tasks", "q1", 5);
            perf.Increment("Tasks", "q1");
            perf.Update("Tasks", "q1");
            Assert.Equal(7, perf.GetAppPerformanceCounter("Tasks", "q1").DataValue);
            Assert.Equal("CommonTests", perf.Category);
            Assert.Throws<NotImplementedException>(() => perf.GetAppCounters());
        }

        [Fact]
        public void PerformanceMonitorReadersGiveZeroWhereTheHostHasNoCounter()
        {
            string name = Process.GetCurrentProcess().ProcessName;
            // The monitor is disposable, so the using block releases its counters.
            using (PerformanceMonitor monitor = new PerformanceMonitor())
            {
                // Each reader is expected to return 0 on this host instead of throwing when its
                // counter is unavailable.
                Assert.Equal(0, monitor.GetAvailablePhysicalMemoryBytes());
                Assert.Throws<NotImplementedException>(() => monitor.GetFreeVirtualMemory());
                Assert.Equal(0, monitor.GetProcessorTime());
                Assert.Equal(0, monitor.GetPrivateBytes(name));
                Assert.Equal(0, monitor.GetUserTime(name));
                Assert.Equal(0, monitor.GetProcessorTime(name));
                Assert.Equal(0, monitor.GetPrivilegedTime());
                Assert.Equal(0, monitor.GetPercentageTimeInGC(name));
                Assert.Equal(0, monitor.GetMessageCount("orders"));
                // The combined report still lists each counter name with a zero value, each
                // followed by a dash.
                Assert.Equal("HandleCount=0-ThreadCount=0-TotalThreadCount=0-", monitor.GetHostPerformanceCounterInformation(name));
            }
        }

        [Fact]
        public void AppStatisticsLoggerWritesHeaderAndSamples()
        {
            string path = Path.Combine(Path.GetTempPath(), "common-tests", Guid.NewGuid().ToString("N"), "stats.log");
            // A short interval of 20 with one extra counter, "orders", whose name is appended to
            // the header after the %GC column.
            AppStatisticsLogger logger = new AppStatisticsLogger(path, 20, new[] { "orders" });
            logger.Start();
            string text = "";
            // Polls for up to five seconds until at least one sample row of zeros has been
            // written. The file is opened with shared read/write because the logger still has it
            // open.
            for (int i = 0; i < 50 && !text.Contains("0\t0\t"); i++)
            {
                Thread.Sleep(100);
                using (StreamReader r = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    text = r.ReadToEnd();
            }
            // Stop is called before asserting, so the timer can't write while the text is checked.
            logger.Stop();
            Assert.Contains("    Private Bytes    Processor Time    Thread Count    Pool Non-Paged    %GCorders", text);
            Assert.Contains("0\t0\t\t0\t0\t0\t0\t", text);
        }

        [Fact]
        public void DBAccessorReportsTheMissingServer()
        {
            DBAccessor db = new DBAccessor();
            // An empty connection string returns false without throwing.
            Assert.False(db.EstablishConnection(""));
            // Port 1 with a one-second timeout makes the connection fail quickly, and the failure
            // comes back as a DBException whose Reason names the method.
            DBException e = Assert.Throws<DBException>(() => db.EstablishConnection("Data Source=127.0.0.1,1;Initial Catalog=x;User Id=u;Password=p;Connect Timeout=1"));
            Assert.Equal("Exception in EstablishConnection()", e.Reason);
            // GetLastError keeps the message of the last failure, here the inner error's message.
            Assert.Equal(e.ErrorDescription.Message, db.GetLastError);
            // A null entry in the parameter array is rejected before the query runs, with its own
            // last-error text.
            DBException q = Assert.Throws<DBException>(() => db.ExecuteQuery("select 1", new System.Data.SqlClient.SqlParameter[] { null }));
            Assert.Equal("Null Data is not allowed in SqlParameter.", db.GetLastError);
            Assert.Equal("Exception in ExecuteQuery()", q.Reason);
        }

        [Fact]
        public void DBInfoParsesAndPrintsConnectionParts()
        {
            // Parts are separated by "|"; Database is taken from the Initial Catalog part.
            DBInfo info = DBInfo.Parse("Server=srv|Initial Catalog=oms|User ID=ann|password=pw1");
            Assert.Equal("oms", info.Database);
            Assert.Equal("Server=srv|Initial Catalog=oms|User ID=ann|password=pw1", info.ToString());
            // ToUIString masks the password with "***" while ToString prints it as parsed.
            Assert.Equal("Server=srv|Initial Catalog=oms|User ID=ann|password=***", info.ToUIString());
            // Rolling back with no open transaction throws.
            Assert.Throws<Exception>(() => new OdbcDataBase().RollBackTransaction("p"));
        }

        [Fact]
        public void XceedCompressorIsRefusedByTheUnlicensedLibrary()
        {
            XCeedCompressor zip = new XCeedCompressor();
            zip.ZipFileName = "orders.zip";
            zip.UnZipFolderName = "out";
            zip.AddFilesToProcess("orders.txt");
            zip.PreservePath = true;
            // Both operations return xerNotLicensed, after which the configured names read back
            // empty and PreservePath reads back false.
            Assert.Equal(xcdError.xerNotLicensed, zip.Zip());
            Assert.Equal(xcdError.xerNotLicensed, zip.UnZip());
            Assert.Equal("", zip.ZipFileName);
            Assert.Equal("", zip.UnZipFolderName);
            Assert.False(zip.PreservePath);
            Assert.Equal("Error while compressing the data", Assert.Throws<Exception>(() => zip.Compress(new byte[] { 1, 2 })).Message);
            Assert.Equal("Error while decompressing the data", Assert.Throws<Exception>(() => zip.DeCompress(new byte[] { 1, 2 })).Message);
            // An empty input gets its own message, separate from the generic decompression error.
            Assert.Equal("Opps , there is no file content ", Assert.Throws<Exception>(() => zip.DeCompress(new byte[0])).Message);
            zip.Dispose();
        }

        public class Place { public string City { get; set; } }

        public class Order
        {
            /// <summary>
            /// The attribute renames the column to "Qty" and Position 0 puts it first.
            /// </summary>
            [PropertyUsage("Qty", Position = 0)] public int Quantity { get; set; }
            [PropertyUsage] public string Symbol { get; set; }
            /// <summary>
            /// Passing true keeps Secret out of the table: no column appears for it.
            /// </summary>
            [PropertyUsage(true)] public string Secret { get; set; }
            /// <summary>
            /// IsNested flattens the nested object into its own properties, so Where contributes a
            /// City column.
            /// </summary>
            [PropertyUsage(IsNested = true)] public Place Where { get; set; }
            /// <summary>
            /// Price has no attribute but still gets a column, placed last.
            /// </summary>
            public decimal Price { get; set; }
        }

        [Fact]
        public void DataTableManupilatorMapsObjectsToRows()
        {
            DataTable table = new DataTable();
            DataTableManupilator.InitializeDataColumns(table, typeof(Order));
            string[] names = new string[table.Columns.Count];
            for (int i = 0; i < names.Length; i++) names[i] = table.Columns[i].ColumnName;
            Assert.Equal(new[] { "Qty", "Symbol", "City", "Price" }, names);
            // The flattened column keeps the dotted property path in its extended properties,
            // which is how filling reads the nested value.
            Assert.Equal("Where.City", table.Columns["City"].ExtendedProperties["ColumnName"]);
            foreach (string s in new[] { "ABC", "XYZ" })
            {
                DataRow row = table.NewRow();
                DataTableManupilator.FillDataRow(new Order { Quantity = 5, Symbol = s, Where = new Place { City = "Oslo" }, Price = 2.5m }, row, typeof(Order));
                DataTableManupilator.AddRow(row, table);
            }
            // Every pair must match. Both rows have Qty 5, so only the Symbol picks the second
            // row.
            DataRow found = DataTableManupilator.FetchDataRow(table, new[] { new NameValuePair("Qty", 5), new NameValuePair("Symbol", "XYZ") });
            Assert.Same(table.Rows[1], found);
            Assert.Null(DataTableManupilator.FetchDataRow(table, new NameValuePair("Symbol", "NONE")));
            Assert.Equal("Oslo", found["City"]);
            // A null nested object makes GetValue return null instead of throwing.
            Assert.Null(DataTableManupilator.GetValue("Where.City", new Order()));
        }

        [Fact]
        public void MultiBooleanHasASlotPerCount()
        {
            MultiBoolean flags = new MultiBoolean(2);
            // Naming gives the first slot, index 0, a name that Set can use later.
            Assert.Equal(0, flags.SetItemName("first"));
            // Unnamed Set calls fill slots in turn: slot 0 gets false and slot 1 gets true, so not
            // all are true yet.
            flags.Set(false);
            flags.Set(true);
            Assert.False(flags.IsAllTrue);
            flags.Set("first", true);
            Assert.True(flags.IsAllTrue && flags.Get(0));
            Assert.Equal(2, flags.Count);
            // Both slots are taken, so a further sequential Set is out of range.
            Assert.Throws<ArgumentOutOfRangeException>(() => flags.Set(true));
        }

        [Fact]
        public void MemberInfoProvidersReadPublicMembers()
        {
            ArrayList members = ObjectMembersInfoProvider.ObjectMembersInfoProviderObj.FetchMembers(new DBInfo("srv", "oms", "ann", "pw"), "db");
            // Members come back as name/value pairs in declaration order, one per public property.
            Assert.Equal(new[] { "ServerName=srv", "Database=oms", "UserId=ann", "Password=pw" }, Array.ConvertAll(members.ToArray(), m => ((NameValuePair)m).Name + "=" + ((NameValuePair)m).Value));
            Assert.Equal(3, PropertyDescriptorStore.GetPropertyDescriptor(typeof(Order)).Count);
            Node root = new Node { Name = "root" };
            // Parent points back at the node itself; the result holds only Name, so the
            // self-reference adds no entry.
            root.Parent = root;
            members = ObjectMembersInfoProvider.ObjectMembersInfoProviderObj.FetchMembers(root, "node");
            Assert.Equal("root", ((NameValuePair)members[0]).Value);
            Assert.Single(members);
        }
    }
}
