/*
 * Tests for the OMS amount types in DataTypes. They convert implicitly from double, support
 * arithmetic and comparison, and format through named format strings. Each type has a static
 * Format that applies to every value of that type until it is reset. Parsing keeps the original
 * text for ToDBString until arithmetic makes a new value.
 */
using System;
using System.Collections;
using System.Globalization;
using DataTypes;
using Xunit;

namespace Tests
{
    // One class, so the shared static Format fields are never set by two tests at once.
    public class AmountTests
    {
        [Fact]
        public void ValueArithmeticFormatRoundAndCompare()
        {
            OMSValue a = 1234.5, b = 0.25;
            Assert.Equal(1234.75, (double)(a + b));
            // 1234.5 / 0.25 = 4938.
            Assert.Equal(4938.0, (double)(a / b));
            Assert.True(a > b);
            // Named formats: AmountLong uses a thousands separator and two decimals, and
            // LengthMedium uses four decimals without a separator; any other format string, such
            // as 0.00E+000, is applied as given.
            Assert.Equal("1,234.50", a.ToString("AmountLong", CultureInfo.InvariantCulture));
            Assert.Equal("1234.5000", a.ToString("LengthMedium", CultureInfo.InvariantCulture));
            Assert.Equal("1.23E+003", a.ToString("0.00E+000", CultureInfo.InvariantCulture));
            Assert.Equal(2.35, (double)OMSValue.Round(2.345, 2, MidpointRounding.AwayFromZero));
            Assert.Equal(1, ((IComparer)a).Compare(a, b));
            Assert.Equal(-1, a.CompareTo(2000.0));
            Assert.Equal(12.5, (double)OMSValue.Parse("12.5"));
            // Reads the double stored in the bytes from offset 0.
            Assert.Equal(3.5, (double)OMSValue.Parse(BitConverter.GetBytes(3.5), 0));
        }

        [Fact]
        public void SharedFormatDrivesToStringOfEveryAmount()
        {
            try
            {
                OMSValue.Format = "AmountMedium";
                OMSPriceValue.Format = "MaximumLong";
                OMSDebitCredit.Format = "AmountLong";
                OMSDisputedAmount.Format = "F1";
                OMSQuantity.Format = "LengthLong";
                Assert.Equal("1234.50", ((OMSValue)1234.5).ToString());
                Assert.Equal("1,234.500000", ((OMSPriceValue)1234.5).ToString());
                Assert.Equal("-1,234.50", ((OMSDebitCredit)(-1234.5)).ToString());
                Assert.Equal("1234.5", ((OMSDisputedAmount)1234.5).ToString());
                Assert.Equal("1,234.5000", ((OMSQuantity)1234.5).ToString());
            }
            finally
            {
                // Resetting every Format to an empty string brings back each type's default, which
                // the asserts after this block check.
                OMSValue.Format = OMSPriceValue.Format = OMSDebitCredit.Format = OMSDisputedAmount.Format = OMSQuantity.Format = string.Empty;
            }
            Assert.Equal("1,234.50", ((OMSPriceValue)1234.5).ToString());
            Assert.Equal("1,234.50", ((OMSDisputedAmount)1234.5).ToString());
            // The quantity default keeps five decimals: 1234.567891 gives 1,234.56789.
            Assert.Equal("1,234.56789", ((OMSQuantity)1234.567891).ToString());
        }

        [Fact]
        public void ParsedTextIsKeptForTheDatabase()
        {
            OMSPriceValue price = OMSPriceValue.Parse("101.250");
            Assert.Equal("101.250", price.ToDBString());
            // Adding 0.0 gives a new value that has lost the parsed text, so the trailing zero is
            // gone.
            Assert.Equal("101.25", (price + 0.0).ToDBString());
            // Negative text parses to zero.
            Assert.Equal(0.0, (double)price.Parse("-1", null));
            // The quantity's stored text drops the decimals: 12.75 gives 12, not 13.
            Assert.Equal("12", OMSQuantity.Parse("12.75").ToDBString());
            // The trade number keeps its leading zeros for the database but not for display; null
            // parses to 0.
            Assert.Equal("0012", OMSTradeNumber.Parse("0012").ToDBString());
            Assert.Equal("12", OMSTradeNumber.Parse("0012").ToString());
            Assert.Equal("0", new OMSTradeNumber().Parse(null, null).ToDBString());
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // Under a culture that uses a comma as the decimal separator, the database text
                // still uses a point.
                Assert.Equal("1.5", ((OMSDebitCredit)1.5).ToDBString());
                Assert.Equal("0.5", ((OMSDisputedAmount)0.5).ToDBString());
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void OtherAmountsPrintAndCompare()
        {
            OMSUnitConversionFactor f = 2.71828;
            // The conversion factor shows three decimals and the deposit amount two: 2.71828 gives
            // 2.718, and 12.345 gives 12.35.
            Assert.Equal("2.718", f.ToString());
            Assert.Equal(5.43656, (double)(f + f), 5);
            OMSDepositInformation d = 12.345;
            Assert.Equal("12.35", d.ToString());
            Assert.Equal(-1, d.CompareTo((OMSDepositInformation)13.0));
            Assert.Equal(1, ((OMSDebitCredit)5.0).CompareTo(4.0));
            // CompareTo(null) throws NullReferenceException, and text that is not a number throws
            // FormatException.
            Assert.Throws<NullReferenceException>(() => d.CompareTo(null));
            Assert.Throws<FormatException>(() => OMSDepositInformation.Parse("abc"));
        }
    }
}
