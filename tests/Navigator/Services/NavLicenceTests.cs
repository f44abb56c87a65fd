using System;
using System.IO;
using System.Xml;
using DataTypes;
using Navigator.Common;
using Xunit;

namespace Tests.NavServices
{
    static class NavTemp
    {
        public static string Dir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "navsvc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }

    // No test makes a licence file or fills a licence field: each starts behind the licence.
    public class NavLicenceTests
    {
        [Fact]
        public void MissingLicenceFileIsRefusedAndGrantsNothing()
        {
            string file = Path.Combine(NavTemp.Dir(), "NAVLicense.xml");
            Assert.Throws<XmlException>(() => GenericFunctions.ReadNavLicense(file));
            Assert.Equal(0, new FileInfo(file).Length); // the reader opens with OpenOrCreate
            Assert.Empty(LicenseConstants.Instance.SenderInfo);
            Assert.Equal(NavigatorFunctionality.None, LicenseConstants.Instance.SubscribedFunctionality);
            Assert.Equal(ENTITYTYPE.NONE, GenericFunctions.NavigatorLicenseValues.EntityType);
            // The date a missing licence leaves is refused, and so is an unset expiry text.
            Assert.False(GenericFunctions.IsLicenseValid(LicenseConstants.Instance.LicenseExpiryDate.ToString("dd/MM/yyyy")));
            Assert.Throws<ArgumentNullException>(() => GenericFunctions.IsLicenseValid(LicenseConstants.Instance.ExpiryDate));
        }

        [Fact]
        public void UnreadableLicenceFileIsRefusedAndChangesNothing()
        {
            string file = Path.Combine(NavTemp.Dir(), "Navigator.lic");
            File.WriteAllText(file, "not a licence");
            GenericFunctions.LoadLicenseConfiguration(file);
            Assert.Throws<XmlException>(() => GenericFunctions.ReadNavLicense(file));
            Assert.Null(LicenseConstants.Instance.ExpiryDate);
            Assert.Equal(string.Empty, LicenseConstants.Instance.EntityCode);
            Assert.Equal(NavigatorFunctionality.None, LicenseConstants.Instance.SubscribedFunctionality);
        }

        [Fact]
        public void ExpiryCountsItsLastDayAndRefusesTheDayAfter()
        {
            Assert.True(GenericFunctions.IsLicenseValid(DateTime.Now.ToString("dd/MM/yyyy")));
            Assert.False(GenericFunctions.IsLicenseValid(DateTime.Now.AddDays(-1).ToString("dd/MM/yyyy")));
        }

        [Fact]
        public void UnlicensedSenderIsRefused()
        {
            Assert.False(GenericFunctions.IsValidSender("IN300001"));
            Assert.False(GenericFunctions.IsValidSender(string.Empty));
        }

        [Fact]
        public void ConversionStopsAtTheLicenceGate()
        {
            var result = new global::Common.OperationResult(true);
            Convertor.Create54xFileISO(Path.Combine(NavTemp.Dir(), "missing.csv"), "out.txt", ref result, false);
            Assert.True(result.Success);
            Assert.Equal(string.Empty, result.Message);
        }
    }
}
