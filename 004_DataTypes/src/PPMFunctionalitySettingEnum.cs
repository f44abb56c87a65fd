/*
 * Three 16-bit flag enums list the features a fund house, broker or custodian may use; single-bit
 * members combine with bitwise OR into one value, and None (zero) means no feature.
 */
using System;

namespace DataTypes
{
    [Flags]
    public enum FundHouseFunctionality : Int16
    {
        None = 0x0000,
        Signing = 0x0001,
        Proficient = 0x0002,
        Navigator = 0x0004,
        MatchingNavigator = 0x0008,
        iNavigator = 0x0010,
        MetNavigator = 0x0020,
        Login = 0x0040,
        Ticker = 0x0080,
        UploadAndDownloadAsZip = 0x0100,
        DealXLStoCSV = 0x0200,
        iNavigatorXLS = 0x0400,
        SIConversion = 0x0800,
        CopyDataInOneFile = 0x1000,
        NAVPublication = 0x2000,
        // Subscription levels, read by name from the licence and compared whole, not as bits.
        Admin = 0x4000,
        /// <summary>
        /// FundHouse is 0x4000 | 0x0001, so a value holding it also reports HasFlag(Signing) and
        /// HasFlag(Admin) as true; likewise Transfer_Mfss (0x4003) carries the Signing and
        /// Proficient bits.
        /// </summary>
        FundHouse = 0x4001,
        Transfer = 0x4002,
        Transfer_Mfss = 0x4003,
        Transfer_MFssRta = 0x4004

    }

    [Flags]
    public enum BrokerFunctionality : Int16
    {
        None = 0x0000,
        Signing = 0x0001,
        Dimex = 0x0002,
        Navigator = 0x0004,
        iNavigator = 0x0008,
        Login = 0x0010,
        Ticker = 0x0020,
        UploadAndDownloadAsZip = 0x0040,
        Admin = 0x0080,
        Basic = 0x0100
    }

    [Flags]
    public enum CustodianFunctionality : short
    {
        None = 0x0000,
        Signing = 0x0001,
        Navigator = 0x0002,
        Consolidation = 0x0004,
        Login = 0x0008,
        Ticker = 0x0010,
        UploadAndDownloadAsZip = 0x0020,
        Admin = 0x0040,
        Custodian = 0x0080,
        /// <summary>
        /// Every member here is a single bit, so Custodian | Signing (0x0081) splits back into
        /// exactly those two flags.
        /// </summary>
        Custodian_WithLocation = 0x0100
    }
}
