/*
 * Checks the fixed-width string value types of DataTypes, mostly through OMSClientName. The tests
 * cover conversion from and to string, equality, Parse, marshalling, cutting to width,
 * upper-casing of client IDs and ordering. The last test uses reflection to sweep every public
 * value type that has a conversion from string.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using DataTypes;
using Xunit;

namespace Tests
{
    public class StringValueTypeTests
    {
        [Fact]
        public void ClientNameBuildsComparesAndMarshals()
        {
            OMSClientName name = "ACME LTD";
            Assert.Equal("ACME LTD", (string)name);
            Assert.Equal("ACME LTD", name.ToDBString());
            Assert.True(name == "ACME LTD");
            Assert.True(name == OMSClientName.Parse("ACME LTD"));
            // Equality is case-sensitive.
            Assert.False(name == (OMSClientName)"acme ltd");
            Assert.Equal(12, OMSClientName.Length);
            // The marshalled size matches Length, 12, and a round trip through unmanaged memory
            // gives back an equal value.
            Assert.Equal(12, Marshal.SizeOf(name));

            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(name));
            try
            {
                Marshal.StructureToPtr(name, p, false);
                OMSClientName back = (OMSClientName)Marshal.PtrToStructure(p, typeof(OMSClientName));
                Assert.Equal(name, back);
            }
            finally { Marshal.FreeHGlobal(p); }
        }

        [Fact]
        public void LongTextIsCutToTheFieldWidth()
        {
            // The sixteen characters are cut to the first twelve.
            OMSClientName name = "ABCDEFGHIJKLMNOP";
            Assert.Equal("ABCDEFGHIJKL", (string)name);
        }

        [Fact]
        public void ShorterValueLeavesNothingOfTheLongerOne()
        {
            OMSClientName name = "ABCDEFGH";
            // New text clears the whole old value, so no tail of ABCDEFGH remains.
            name.StringConversion = "XY";
            Assert.Equal("XY", name.ToString());
            name.StringConversion = "";
            Assert.Equal("", name.ToString());

            // remarks is a copy of Empty, so setting it leaves Empty unchanged.
            OMSRemarks remarks = OMSRemarks.Empty;
            remarks.StringConversion = "late";
            Assert.Equal("", (string)OMSRemarks.Empty);
        }

        [Fact]
        public void PaddedBuffersReadBackWithoutTheirNuls()
        {
            Assert.True((OMSStateID)"MH" == "MH");
            Assert.Equal("abc", ((OMSMessageString)"abc").StringConversion);
            Assert.Equal("prix réglé", ((OMSMessageString)"prix réglé").StringConversion);
            Assert.Equal("Pune", (string)(OMSAreaName)"Pune");
        }

        [Fact]
        public void ClientIdIsUpperCasedAndParsedFromABuffer()
        {
            // The text is trimmed and upper-cased, so lowercase text no longer equals it.
            OMSClientID id = " abc ";
            Assert.Equal("ABC", (string)id);
            Assert.False(id == "abc");

            byte[] data = new byte[20];
            System.Text.Encoding.ASCII.GetBytes("XYZ12").CopyTo(data, 4);
            // Parse reads from offset 4 and drops the NULs after XYZ12. Offset 15, with 5 of the
            // 20 bytes left, is refused.
            Assert.Equal("XYZ12", OMSClientID.Parse(data, 4).ToDBString());
            Assert.Throws<ArgumentException>(() => OMSClientID.Parse(data, 15));
        }

        [Fact]
        public void CompareOrdersByTextAndRejectsOtherTypes()
        {
            Assert.True(((OMSClientName)"A").CompareTo((OMSClientName)"B") < 0);
            // Comparing with a plain string throws InvalidCastException, and a default instance
            // sorts first.
            Assert.Throws<InvalidCastException>(() => ((OMSClientID)"A").CompareTo("A"));
            Assert.True(new OMSClientID().CompareTo((OMSClientID)"A") < 0);
            Assert.True(new OMSEntityCode().CompareTo(OMSEntityCode.Parse("5")) < 0);
        }

        [Fact]
        public void EveryStringValueTypeReadsBackWhatItWasGiven()
        {
            var types = typeof(OMSClientName).Assembly.GetTypes().Where(t => t.IsValueType && t.IsPublic);
            int n = 0;
            foreach (Type t in types)
            {
                MethodInfo from = t.GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(m =>
                    (m.Name == "op_Implicit" || m.Name == "op_Explicit") && m.ReturnType == t && m.GetParameters()[0].ParameterType == typeof(string));
                if (from == null)
                    continue;
                string back = from.Invoke(null, new object[] { "Ab1" }).ToString();
                // "Ab1" must read back as a case-insensitive prefix of at least two characters.
                // The check therefore allows "Ab" from a two-wide type and "AB1" from an
                // upper-casing one.
                Assert.True("Ab1".StartsWith(back, StringComparison.OrdinalIgnoreCase) && back.Length >= 2, t.Name + ": " + back);
                n++;
            }
            // At least 60 types must have been checked.
            Assert.True(n >= 60);
        }
    }
}
