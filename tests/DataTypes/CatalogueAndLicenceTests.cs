/*
 * Checks the catalogue enums, the parameter constants, the licence value types and the
 * functionality flag enums against fixed values. Reflection collects each set of constants so that
 * duplicates can be found. Each test builds its own values and touches no shared state.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using DataTypes;
using Xunit;

namespace Tests
{
    public class CatalogueAndLicenceTests
    {
        [Fact]
        public void CatalogueCodesAreDistinctAndReadByName()
        {
            // If the count is the same before and after Distinct, no two Validations members share
            // a number.
            int[] codes = Enum.GetValues(typeof(Validations)).Cast<int>().ToArray();
            Assert.Equal(codes.Length, codes.Distinct().Count());
            Assert.Equal(88, (int)Validations.TRADE_DATE_FALLS_ON_HOLIDAY);

            // Only literal public static fields are taken, and GetRawConstantValue reads their
            // constant values, so static readonly fields stay out of the duplicate check.
            object[] ids = typeof(ParameterConstants).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.IsLiteral).Select(f => f.GetRawConstantValue()).ToArray();
            Assert.Equal(ids.Length, ids.Distinct().Count());
            Assert.Equal(10201, ParameterConstants.DEFAULT_THS);

            // Enum.Parse finds the member from its exact name.
            Assert.Equal(RECIEVERTYPE.ETOBI, (RECIEVERTYPE)Enum.Parse(typeof(RECIEVERTYPE), "ETOBI"));
            Assert.Equal(2, (int)OUTPUTFILETYPE.ISO);
            // ToString on an enum member gives its name, not its number.
            Assert.Equal("Success", StatusFlag.Success.ToString());
        }

        [Fact]
        public void LicenceValuesKeepTwentyCharacterKeysAndNames()
        {
            // Converting from a 23-character string keeps only the first 20 characters, so the
            // later asserts compare against the cut text.
            OMSLicenseKey key = "ABCDE-FGHIJ-KLMNO-PQRST";
            Assert.Equal("ABCDE-FGHIJ-KLMNO-PQ", (string)key);
            // The right-hand string is converted first and cut the same way, so the two values
            // compare equal.
            Assert.True(key == "ABCDE-FGHIJ-KLMNO-PQ");
            Assert.False(new OMSLicenseKey() == (OMSLicenseKey)"");
            // Marshal.SizeOf measures the struct's unmanaged layout, which the test pins at 21
            // bytes.
            Assert.Equal(21, Marshal.SizeOf(key));

            // An exchange name converts from a string and gives the same text back through
            // ToDBString and ==.
            OMSLicensedExchangeName exchange = "NSE";
            Assert.Equal("NSE", exchange.ToDBString());
            Assert.True(exchange == "NSE");
        }

        [Fact]
        public void FunctionalityFlagsCombineAndMask()
        {
            // ORing the two flags gives one combined value. HasFlag then finds Download598Link
            // inside it and reports Upload, which is not included, as missing.
            NavigatorFunctionality granted = NavigatorFunctionality.FormatConversion | NavigatorFunctionality.Download598Link;
            Assert.Equal(144, (int)granted);
            Assert.True(granted.HasFlag(NavigatorFunctionality.Download598Link));
            Assert.False(granted.HasFlag(NavigatorFunctionality.Upload));

            FundHouseFunctionality fund = FundHouseFunctionality.Signing | FundHouseFunctionality.NAVPublication;
            // Masking with & keeps only the NAVPublication bits and drops Signing.
            Assert.Equal(FundHouseFunctionality.NAVPublication, fund & FundHouseFunctionality.NAVPublication);
            Assert.Equal(FundHouseFunctionality.Transfer_Mfss, (FundHouseFunctionality)Enum.Parse(typeof(FundHouseFunctionality), "Transfer_Mfss"));
            Assert.Equal(CustodianFunctionality.Custodian_WithLocation, (CustodianFunctionality)Enum.Parse(typeof(CustodianFunctionality), "Custodian_WithLocation"));
            // Masking the FUNDHOUSE|BROKER combination with FUNDHOUSE gives FUNDHOUSE back, and
            // the combination is not equal to the Custodian value.
            Assert.Equal(ENTITYTYPE.FUNDHOUSE, (ENTITYTYPE.FUNDHOUSE | ENTITYTYPE.BROKER) & ENTITYTYPE.FUNDHOUSE);
            Assert.NotEqual(ENTITYTYPE.Custodian, ENTITYTYPE.FUNDHOUSE | ENTITYTYPE.BROKER);
        }
    }
}
