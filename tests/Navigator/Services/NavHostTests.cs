using System;
using Navigator.Common;
using Xunit;

namespace Tests.NavServices
{
    // Mono has no WMI and no Windows services: these follow the code to the host call and its own error paths.
    public class NavHostTests
    {
        [Fact]
        public void MacAddressIsNullWithoutWmi()
        {
            Assert.Null(GenericFunctions.GetMACAddress());
        }

        [Fact]
        public void ServiceQueriesFailWithoutTheServiceManager()
        {
            // Neither method catches: Mono's ServiceController reaches the caller with NotImplementedException.
            Assert.Throws<NotImplementedException>(() => GenericFunctions.IsServiceRunning("NavigatorService"));
            Assert.Throws<NotImplementedException>(() => GenericFunctions.IsServiceExist("NavigatorService"));
        }
    }
}
