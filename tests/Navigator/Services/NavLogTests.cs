using System;
using System.IO;
using Navigator.Common;
using Xunit;

namespace Tests.NavServices
{
    public class NavLogTests
    {
        [Fact]
        public void WriteLogAppendsAnEncryptedEntryThatReadFileGivesBack()
        {
            string file = Path.Combine(NavTemp.Dir(), "Exceptions.log");
            Configuration.Instance.strExceptionLogFile = file;

            GenericFunctions.WriteLog("Error", "10:15", "Upload", "Convertor", null, @"C:\in\a.csv not found");

            string stored = File.ReadAllText(file);
            Assert.DoesNotContain("not found", stored);
            string log = GenericFunctions.ReadFile(file);
            Assert.StartsWith("------ Error ------", log);
            Assert.Contains(@"10:15------ End ------", log);
            Assert.EndsWith(@" : Upload : Convertor : null : C:\in\a.csv not found " + "\n\n", log);
        }

        [Fact]
        public void WriteFileAppendReportsSuccessAndKeepsEarlierLines()
        {
            string file = Path.Combine(NavTemp.Dir(), "plain.log");
            Assert.True(GenericFunctions.WriteFileAppend(file, "one\r\ntwo", true));
            Assert.True(GenericFunctions.WriteFileAppend(file, "three", true));
            Assert.Equal("one\r\ntwo\nthree\n", GenericFunctions.ReadFile(file));
            Assert.Equal(string.Empty, GenericFunctions.ReadFile(file + ".missing"));
        }

        [Fact]
        public void EncryptAndDecryptAreInverse()
        {
            string text = "a\\nb\r\nc\\";
            string sealedText = GenericFunctions.Encrypt(text);
            Assert.Equal(text, GenericFunctions.Decrypt(sealedText));
            Assert.Equal(string.Empty, GenericFunctions.Encrypt(null));
        }

        [Fact]
        public void ServiceLogStopsWithoutTheLicencesLogGateCode()
        {
            Configuration.Instance.ErrorLogFolder = NavTemp.Dir();
            Assert.Throws<NullReferenceException>(() => GenericFunctions.LogsAddedMethod_Service("started"));
        }
    }
}
