/*
 * Tests the Common crypt helpers and record file classes by round-tripping data through them and
 * asserting the exact results. Each file test gets its own fresh temp path from NewFile. Most
 * record tests use PerformanceUnit: the asserted sizes put each marshalled record at 75 bytes, and
 * names read back upper case ("cpu" comes back as "CPU").
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using Common;
using RENBEMEX.OMS.PSC.RemoteAppFramework;
using Xunit;

namespace Tests
{
    public class RecordFileTests
    {
        /// <summary>
        /// A second record type, so BinaryReaderWriter is checked with a struct other than
        /// PerformanceUnit; Price 1.5 must survive the write and read.
        /// </summary>
        struct Tick { public int Id; public double Price; }

        static string NewFile()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each call yields a distinct
            // file name; the folder is created because it may not exist yet.
            string path = Path.Combine(Path.GetTempPath(), "common-tests", Guid.NewGuid().ToString("N") + ".dat");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            return path;
        }

        [Fact]
        public void CrypticRoundTripsAndRejectsGarbage()
        {
            string secret = Cryption.Cryptic("order 42", true);
            Assert.NotEqual("order 42", secret);
            Assert.Equal("order 42", Cryption.Cryptic(secret, false));
            // Text that cannot be decrypted yields an empty string rather than an exception, and
            // whitespace-only input is returned unchanged when encrypting.
            Assert.Equal(string.Empty, Cryption.Cryptic("not base64!", false));
            Assert.Equal("  ", Cryption.Cryptic("  ", true));
        }

        [Fact]
        public void AesCrypticRoundTripsPerSource()
        {
            string secret = AESEncryptDecrypt.Cryptic("order 42", true);
            Assert.Equal("order 42", AESEncryptDecrypt.Cryptic(secret, false));
            string other = AESEncryptDecrypt.Cryptic("order 42", true, "STPMNT");
            Assert.NotEqual(secret, other);
            Assert.Equal("order 42", AESEncryptDecrypt.Cryptic(other, false, "STPMNT"));
            // Text encrypted under the default source and decrypted under "STPMNT" yields an empty
            // string, so each source only reads back its own output.
            Assert.Equal(string.Empty, AESEncryptDecrypt.Cryptic(secret, false, "STPMNT"));
        }

        [Fact]
        public void EncryptedXmlFileReadsBackTheDocument()
        {
            string path = NewFile();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<orders><order id=\"7\"/></orders>");
            EncryptedXMLWriter writer = new EncryptedXMLWriter(path);
            writer.Write(doc);
            // The plain word "order" must not appear in the file, showing the document is stored
            // encrypted rather than as XML text.
            Assert.DoesNotContain("order", File.ReadAllText(path));
            EncryptedXMLReader reader = new EncryptedXMLReader(path);
            object[] read = reader.Read();
            // Read returns an object array whose first element holds the document's ASCII bytes.
            Assert.Equal(doc.InnerXml, Encoding.ASCII.GetString((byte[])read[0]));
            // This reader throws a plain Exception from ReadBytes instead of returning bytes.
            Assert.Throws<Exception>(() => reader.ReadBytes());
            // Accented text is stored as it stands.
            doc.LoadXml("<order note=\"réglé\"/>");
            new EncryptedXMLWriter(path).Write(doc);
            Assert.Equal(doc.InnerXml, Cryption.Cryptic(File.ReadAllText(path), false));
        }

        [Fact]
        public void BinaryReaderWriterStoresFixedSizeRecords()
        {
            string path = NewFile();
            BinaryReaderWriter file = new BinaryReaderWriter(path, typeof(PerformanceUnit));
            file.Write(new PerformanceUnit("cpu", "5", "%"));
            file.Write(new PerformanceUnit("mem", "7", "MB"));
            // Index 0 overwrites the first record instead of appending, so the file holds "DISK"
            // then "MEM", as the next assertion expects.
            file.Write(new PerformanceUnit("disk", "9", "GB"), 0);
            PerformanceUnit[] units = (PerformanceUnit[])file.Read();
            Assert.Equal(new[] { "DISK", "MEM" }, Array.ConvertAll(units, u => u.Name));
            Assert.Equal("MB", units[1].Attribute);
            Assert.Equal(Marshal.SizeOf(typeof(PerformanceUnit)), file.ReadBytes(1).Length);
            file.Close();
            // Two records of 75 bytes give 150; the overwrite at index 0 added no length.
            Assert.Equal(2 * 75, new FileInfo(path).Length);

            BinaryReaderWriter ticks = new BinaryReaderWriter(NewFile(), typeof(Tick));
            ticks.Write(new Tick { Id = 7, Price = 1.5 });
            Assert.Equal(1.5, ((Tick)ticks.Read()[0]).Price);
            ticks.Close();
        }

        [Fact]
        public void BinaryFileWriterAppendsMarshalledRecords()
        {
            string path = NewFile();
            using (BinaryFileWriter writer = new BinaryFileWriter(path))
            {
                IFileWriter w = writer;
                w.Write(new PerformanceUnit("cpu", "5", "%"));
                w.Write(new PerformanceUnit("mem", "7", "MB"));
                // This write replaces the first record, so the file stays at two records (150
                // bytes) with "NET" first and "MEM" second.
                w.Write(new PerformanceUnit("net", "1", "kB"), 0);
            }
            byte[] raw = File.ReadAllBytes(path);
            Assert.Equal(150, raw.Length);
            byte[] second = new byte[75];
            Array.Copy(raw, 75, second, 0, 75);
            Assert.Equal("MEM", ((PerformanceUnit)GenericMethods.RawDataToObject(ref second, typeof(PerformanceUnit))).Name);
            // BytesToObject reads the whole 150-byte array from its start, so it returns the first
            // record, "NET".
            Assert.Equal("NET", ((PerformanceUnit)GenericMethods.BytesToObject(raw, typeof(PerformanceUnit))).Name);
        }

        [Fact]
        public void EncryptedBinaryFileReadsRecordsOfTheProtectedSize()
        {
            string path = NewFile();
            EncryptedBinaryWriter writer = new EncryptedBinaryWriter(path);
            writer.Write(new PerformanceUnit("cpu", "5", "%"));
            writer.Write(new PerformanceUnit("mem", "7", "MB"));
            // The writer rejects a raw byte array with an Exception and takes only record objects.
            Assert.Throws<Exception>(() => writer.Write(new byte[1]));
            writer.Close();
            EncryptedBinaryReader reader = new EncryptedBinaryReader(path, typeof(PerformanceUnit));
            PerformanceUnit[] units = (PerformanceUnit[])reader.Read();
            reader.Close();
            Assert.Equal(new[] { "CPU", "MEM" }, Array.ConvertAll(units, u => u.Name));
            Assert.Equal("7", units[1].Value);
        }

        [Fact]
        public void ManipulateListPacksRecordsIntoOneBuffer()
        {
            int size = Marshal.SizeOf(typeof(PerformanceUnit));
            byte[] buffer = null;
            ManipulateList<PerformanceUnit> list = new ManipulateList<PerformanceUnit>();
            // With a capacity of 3 records, valid indexes are 0 to 2: index 2 can be set, index 3
            // must throw, and m_Records must report 3.
            list.SetItems(new[] { new PerformanceUnit("a", "1", "x") }, ref buffer, size, 3);
            list.SetT(2, ref buffer, new PerformanceUnit("c", "3", "z"), size, 3);
            Assert.Equal(3, list.m_Records);
            Assert.Equal("C", list.GetItems(ref buffer, size, 3)[2].Name);
            Assert.Throws<IndexOutOfRangeException>(() => list.GetT(3, ref buffer, size, 3));
            // Setting a string where a PerformanceUnit belongs must throw InvalidCastException.
            Assert.Throws<InvalidCastException>(() => list.SetT(0, ref buffer, "text", size, 3));
            Assert.Equal(0, list.UnWantedByte(3, size));
            Assert.Equal(size, GenericMethods.ObjectToBytes(new PerformanceUnit("a", "1", "x")).Length);
        }
    }
}
