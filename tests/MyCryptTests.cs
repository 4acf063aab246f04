using System.IO;
using System.Linq;
using System.Security.Cryptography;
using GalneRia;
using Xunit;

public class MyCryptTests
{
    [Fact]
    public void Do_WritesCiphertextThenPaddingCount_ForBothProviders()
    {
        foreach (var provider in new[] { MyCrypt.cryptoProvider.DESCryptoServiceProvider, MyCrypt.cryptoProvider.RijndaelManaged })
        {
            SymmetricAlgorithm algorithm = provider == MyCrypt.cryptoProvider.DESCryptoServiceProvider ? (SymmetricAlgorithm)new DESCryptoServiceProvider() : new RijndaelManaged();
            byte[] key = Enumerable.Range(1, algorithm.BlockSize / 8).Select(i => (byte)i).ToArray();
            // The last block is short by more than 8 bytes (Rijndael, 3 of 16) and by fewer (13 of 16, 3 of 8);
            // an empty input and one of exactly the 1 MiB read buffer end on a read of 0 bytes.
            foreach (int length in new[] { 3, 13, 0, 1024 * 1024 })
            {
                byte[] input = Enumerable.Range(0, length).Select(i => (byte)(i * 7)).ToArray();
                string from = Path.Combine(User.Config, "plain"), to = Path.Combine(User.Config, "crypt");
                File.WriteAllBytes(from, input);
                FileStream fromStream = File.OpenRead(from), toStream = File.Create(to);

                MyCrypt.Do(ref fromStream, ref toStream, key, key, provider);

                byte[] ciphertext = algorithm.CreateEncryptor(key, key).TransformFinalBlock(input, 0, length);
                Assert.Equal(ciphertext.Concat(new[] { (byte)(ciphertext.Length - length) }), File.ReadAllBytes(to));
            }
        }
    }
}
