using System;
using System.IO;
using Common;
using Xunit;

namespace Ahp.Tests
{
    /// <summary>
    /// xUnit runs one collection's tests one after another. Every test touching the one licence
    /// file path must join it.
    /// </summary>
    [Collection("licence file")]
    public class LicenseTests
    {
        [Fact]
        public void PaidLicenceRefusesAMissingOrBrokenFileAndTheStartGoesOnFree()
        {
            string path = LicenseInterpret.LicenseFilePathname;
            File.Delete(path);
            Assert.Throws<NoLicenseFileException>(() => new ZNoFreeLicense());
            // With no usable licence file, the start falls back to the free type, -1.
            Assert.Equal(-1, AhpApp.Program.DecideLicenseType());
            try
            {
                File.WriteAllText(path, "not a licence\n");
                Assert.Throws<LicenseFileBrokeException>(() => new ZNoFreeLicense());
                Assert.Equal(-1, AhpApp.Program.DecideLicenseType());
            }
            finally
            {
                // The file is removed even on failure, so later tests start without one.
                File.Delete(path);
            }
        }

        [Fact]
        public void SerialWithABadChecksumIsRefused()
        {
            string sn = "49505152-495012345-5678901234";
            string version = ZNoFreeLicense.GetVersionStringFromSN(sn);
            int licType = ZNoFreeLicense.GetLicTypeFromSN(sn);
            // This serial's checksum does not match its own version and type.
            Assert.Throws<LicenseFileBrokeException>(() => ZNoFreeLicense.CS(version, licType, sn));
            // A changed version must also be refused, by some exception.
            Assert.ThrowsAny<Exception>(() => ZNoFreeLicense.CS(version + "1", licType, sn));
        }

        [Fact]
        public void ActivationFileNeedsItsHeader()
        {
            string path = Path.GetTempFileName();
            try
            {
                new License("41-42", "id", "code").SaveLicense(path);
                License read = new License();
                read.ReadLicense(path);
                Assert.Equal("code", read.VerifyCode);
                // BinaryWriter writes a length-prefixed string with no activation header in front
                // of it.
                using (BinaryWriter w = new BinaryWriter(File.Create(path)))
                    w.Write("OTHER");
                Exception e = Assert.ThrowsAny<Exception>(() => new License().ReadLicense(path));
                Assert.Contains("激活文件被损坏", e.Message);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
