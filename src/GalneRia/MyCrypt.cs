/*
 * Encrypts one file stream into another with DES or Rijndael using a caller-supplied key and IV,
 * appending one trailing byte that records the padding length. Data is read in 1 MiB chunks into
 * buf, while the CryptoStream writes ciphertext into a MemoryStream wrapping that same buffer,
 * whose contents are then copied to the output. Providers are kept in static fields so the finally
 * block can clear them, and Do closes both streams it is given.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace GalneRia
{
    public class MyCrypt
    {
        
        static DESCryptoServiceProvider desProvider;
        static RijndaelManaged rijProvider;

        public enum cryptoProvider
        {
            DESCryptoServiceProvider,
            RijndaelManaged
        }

        public static void Do(ref FileStream from, ref FileStream to, byte[] IV, byte[] key, cryptoProvider provider)
        {

            byte[] buf = new byte[1024 * 1024];
            MemoryStream read = new MemoryStream(buf);
            CryptoStream cStream = null;
            switch (provider)
            {
                case cryptoProvider.DESCryptoServiceProvider:
                    desProvider = new DESCryptoServiceProvider();
                    desProvider.IV = IV;
                    desProvider.Key = key;
                    cStream = new CryptoStream(read, desProvider.CreateEncryptor(), CryptoStreamMode.Write);
                    break;

                case cryptoProvider.RijndaelManaged:
                    rijProvider = new RijndaelManaged();
                    rijProvider.IV = IV;
                    rijProvider.Key = key;
                    cStream = new CryptoStream(read, rijProvider.CreateEncryptor(), CryptoStreamMode.Write);
                    break;
            }
            int num = 1;
            byte addByte = 0;
            // BlockSize is in bits, so DES gives 8 bytes and Rijndael, at its default size, gives
            // 16.
            int blockSize = (provider == cryptoProvider.RijndaelManaged ? rijProvider.BlockSize : desProvider.BlockSize) / 8;
            try
            {
                
                while (num > 0)
                {
                    num = from.Read(buf, 0, buf.Length);
                    // After the final short chunk has been handled, addByte is non-zero and the
                    // next empty read ends the method through finally.
                    if (num == 0 && addByte != 0) 
                        return;

                    cStream.Write(buf, 0, num);
                    if (num < buf.Length)
                    {

                        // Matches the PKCS7 padding added when the stream closes: with DES, 13
                        // bytes give 13 % 8 = 5 and addByte 3, so 16 bytes are written; 16 bytes
                        // give a full extra block, addByte 8 and 24 bytes. An empty input yields
                        // one padding block.
                        addByte = (byte)(num % blockSize == 0 ? blockSize : blockSize - num % blockSize);
                        if (desProvider != null) desProvider.Clear();
                        if (rijProvider != null) rijProvider.Clear();
                        cStream.Close();
                        to.Write(read.ToArray(), 0, num + addByte);
                        to.WriteByte(addByte);

                    }
                    else
                    {
                        to.Write(read.ToArray(), 0, (int)read.Length);
                        // Resets the position so the next chunk's ciphertext is written from the
                        // start of the buffer.
                        read.Position = 0;
                    }
                }
            }
            finally
            {
                // Closes the CryptoStream and clears the providers only when the final-chunk
                // branch has not already done so.
                if (addByte == 0)
                {
                    if (desProvider != null) desProvider.Clear();
                    if (rijProvider != null) rijProvider.Clear();
                    cStream.Close();
                }
                	//Освобождаем ресурсы
                	read.Close();
                	from.Close();
			to.Close();
            }
        }
    }
}
