/*
 * Checks License.VerifyData against a new 1024-bit RSA key that signs with SHA-512. Also checks
 * that ReadOnly.CheckReadOnly throws only once MakeReadOnly has been called.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Xunit;

public class LicenseTests
{
    [Fact]
    public void VerifyData_AcceptsOwnSignature_RefusesChangedMessageOrBadSignature()
    {
        using (var rsa = new RSACryptoServiceProvider(1024))
        {
            // The signature is base64 over the UTF-8 bytes of the message, the form VerifyData is
            // given.
            string signature = Convert.ToBase64String(rsa.SignData(Encoding.UTF8.GetBytes("user-FULL"), CryptoConfig.MapNameToOID("SHA512")));
            RSAParameters publicKey = rsa.ExportParameters(false);

            Assert.True(GalneRia.License.License.VerifyData("user-FULL", signature, publicKey));
            Assert.False(GalneRia.License.License.VerifyData("user-TRIAL", signature, publicKey));
            // Text that is not base64 must give false rather than throw.
            Assert.False(GalneRia.License.License.VerifyData("user-FULL", "not base64!", publicKey));
        }
    }
}

public class ReadOnlyTests
{
    class Guarded : netz.ReadOnly
    {
        public void Change()
        {
            CheckReadOnly();
        }
    }

    [Fact]
    public void CheckReadOnly_ThrowsOnlyAfterMakeReadOnly()
    {
        var guarded = new Guarded();
        // Before MakeReadOnly the same call must pass.
        guarded.Change();
        guarded.MakeReadOnly();
        Assert.Equal("E1002 Readonly", Assert.Throws<Exception>(() => guarded.Change()).Message);
    }
}
