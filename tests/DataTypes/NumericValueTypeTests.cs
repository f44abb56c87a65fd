/*
 * Tests the numeric wrappers for user, entity, segment, sequence, buy/sell, process and
 * contract-count values. It covers conversion to and from plain numbers, parsing, comparison, and
 * the two text forms: ToString for display and ToDBString for storage. Several of these types
 * print differently in the two forms.
 */
using System;
using DataTypes;
using Xunit;

namespace Tests
{
    public class NumericValueTypeTests
    {
        [Fact]
        public void CodesConvertCompareAndPrint()
        {
            OMSUserID user = OMSUserID.Parse("42");
            Assert.Equal(42, (int)user);
            Assert.Equal("42", user.ToDBString());
            Assert.True(user == (OMSUserID)42);
            // CompareTo takes a long and returns 0 when the values are equal.
            Assert.Equal(0, user.CompareTo(42L));

            EntityID entity = (short)7;
            Assert.Equal("7", entity.ToString());
            // Entity 7 sorts before entity 8.
            Assert.True(entity.CompareTo((EntityID)(short)8) < 0);

            OMSSegmentID segment = (short)26;
            // ToString shows the segment in hex (26 is 0x1A), while ToDBString gives the decimal
            // 26.
            Assert.Equal("0x1A", segment.ToString());
            Assert.Equal("26", segment.ToDBString());

            OMSSequenceNumber seq = 42;
            // ToString right-aligns the number in an 11-character field, so 42 gets nine leading
            // spaces; ToDBString has no padding.
            Assert.Equal("         42", seq.ToString());
            Assert.Equal("42", seq.ToDBString());
        }

        [Fact]
        public void BuySellPrintsPaddedAndParsesNamesOrNumbers()
        {
            OMSBuySell side = BUYSELLINDICATOR.SELL;
            // SELL displays as the two digits 02 and is stored as 2.
            Assert.Equal("02", side.ToString());
            Assert.Equal("2", side.ToDBString());
            Assert.True(OMSBuySell.Parse("1") == BUYSELLINDICATOR.BUYI);
            // Parse accepts the member name as well as the number, and null text raises
            // ArgumentException.
            Assert.True(side.Parse("BUYI", null) == (OMSBuySell)(short)1);
            Assert.Throws<ArgumentException>(() => side.Parse(null, null));
        }

        [Fact]
        public void ProcessIdShowsAHiddenFormatAndContractCountsDoArithmetic()
        {
            OMSProcessID process = 4711;
            Assert.True(process == (OMSProcessID)4711);
            Assert.Equal("4711", process.ToDBString());
            // ToString does not show the number; the test pins its output to a fixed text, while
            // ToDBString gives 4711.
            Assert.Equal("S81422", process.ToString());

            OMSNumberOfContracts lots = (short)7;
            // Division truncates like integer division: 7 / 2 gives 3.
            Assert.Equal("3", (lots / (short)2).ToDBString());
            // 7 * 3 + 0 gives 21, and dividing by zero raises DivideByZeroException.
            Assert.Equal("21", (lots * (short)3 + (short)0).ToDBString());
            Assert.Throws<DivideByZeroException>(() => lots / (short)0);
        }

        [Fact]
        public void CompareRejectsNullAndOtherTypes()
        {
            OMSUserID user = 1;
            // CompareTo accepts only a long here: null, an int and a string each raise
            // InvalidCastException. Parse of non-digit text raises FormatException.
            Assert.Throws<InvalidCastException>(() => user.CompareTo(null));
            Assert.Throws<InvalidCastException>(() => user.CompareTo(1));
            Assert.Throws<InvalidCastException>(() => ((EntityID)(short)1).CompareTo("1"));
            Assert.Throws<FormatException>(() => OMSUserID.Parse("x"));
        }
    }
}
