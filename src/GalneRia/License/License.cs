/*
 * Validates RSA-signed license keys against an embedded public key and stores an accepted key in a
 * file under the user's application-data folder. Check(user, password, type) verifies a signature
 * over the user name, a salt and either the trial marker plus one of the last actualDaysCount
 * dates or the full marker; on success it writes "user-password-encodedTimestamp" to the file.
 * Check(type) later re-reads that file, splits it on '-' and repeats the same verification.
 * isCheating compares the encoded timestamp with the file's creation time and the clock, then
 * rewrites it. Exists or CreateFolder must run first, because they lazily set pathToLicenseDir,
 * which Delete and every file read rely on.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
namespace GalneRia.License
{
    public class License
    {
        #region Public Fields

        /// <summary>
        /// Inserted between the user name and the type marker in every signed message, so keys
        /// signed without the same salt never verify.
        /// </summary>
        private const string salt = "<LICENSE_SALT>";

        public enum LicenseType { Trial, Full};
        public enum CheckResult { NotExists, Good, End, Cheat, NoFull, NoTrial };

        /// <summary>
        /// Builds a fresh RSA object from the embedded XML key on each access and exports only its
        /// public parameters (false); every VerifyData call in Check uses this.
        /// </summary>
        public static RSAParameters PublicTest
        {
            get
            {
                RSA rsa = RSA.Create();
                rsa.FromXmlString(publicTest);
                return rsa.ExportParameters(false);
                
            }
        }
        #endregion

        #region Private Fields

        static string userName = null;
        static string password = null;
        static string license = "ABTOGalneRia";
        static string trial = "TRIAL";
        static string full = "FULL";
        /// <summary>
        /// A trial key is accepted while its signed date is today or up to nine days earlier,
        /// because the Check loops run i from 0 to 9.
        /// </summary>
        static int actualDaysCount = 10;

        /// <summary>
        /// The leading and trailing backslashes let the ApplicationData path be prefixed and
        /// licenseFileName appended by plain concatenation.
        /// </summary>
        static string licenseFolderName = "\\RALVOTRA\\GalneRia\\";
        static string keysFolder = "\\Keys\\";
        static string licenseFileName = "GalneRia.lic";

        static string pathToLicenseDir = null;

         static string publicTest = "<RSAKeyValue><Modulus>neYkjQoNw9IZN7nduqTgFnzH1ayGrCLLlQNPoQ/MhkjqTaPLx6P71fKVpdLGIaCiUj+NusKyFkGP/AoAtbNHQeoN9BcTuC20LGU3XRzhnDPyYqOFqbVSliw6qGM8jg78U4S0S9+kljUWVc88qyGcgdXDu4PzEJv/uc2I8+bp6WM=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        #endregion

        /// <summary>
        /// Sets pathToLicenseDir when still null; returns true only when it had to create the
        /// directory and false when it already existed.
        /// </summary>
        private static bool CreateFolder()
        {
            if (pathToLicenseDir == null)
                pathToLicenseDir = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData).ToString() + licenseFolderName;

            if (!Directory.Exists(pathToLicenseDir))
            {
                Directory.CreateDirectory(pathToLicenseDir);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Also initialises pathToLicenseDir, which is why other methods call this before touching
        /// the file; true only when both directory and file exist.
        /// </summary>
        public static bool Exists()
        {
            if (pathToLicenseDir == null)
                pathToLicenseDir = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData).ToString() + licenseFolderName;
           
            if (Directory.Exists(pathToLicenseDir) && File.Exists(pathToLicenseDir + licenseFileName))
                return true;
            return false;
        }

        /// <summary>
        /// Uses pathToLicenseDir as already set, so Exists or CreateFolder must have run earlier.
        /// </summary>
        public static void Delete()
        {
            if (File.Exists(pathToLicenseDir + licenseFileName))
                File.Delete(pathToLicenseDir + licenseFileName);
        }

        /// <summary>
        /// A missing file counts as empty; otherwise reading at least one of the first 100 bytes
        /// makes it non-empty.
        /// </summary>
        public static bool isEmpty()
        {
            if (Exists())
            {
                FileStream fs = File.OpenRead(pathToLicenseDir + licenseFileName);
                byte[] buffer = new byte[100];
                if (fs.Read(buffer, 0, buffer.Length) > 0)
                {
                    fs.Close();
                    return false;
                }
                else
                    fs.Close();
            }
            return true;
        }

        /// <summary>
        /// Fields are joined with '-', which Check(type) and isCheating split on, so the user name
        /// must contain no '-' for the password to stay at index 1 and the timestamp at index 2.
        /// </summary>
        private static bool writeToLicenseFile(string user, string password, string outFile)
        {
            if (user != null && password != null && outFile != null)
            {
                byte[] outData = System.Text.Encoding.ASCII.GetBytes(user + "-" + password +"-"+Crypt(DateTime.Now.ToString()));
                FileStream fs = File.OpenWrite(outFile);
                if (fs == null) return false;
                fs.Write(outData, 0, outData.Length);
                fs.Close();
                return true;
            }
            return false;
        }

        /// <param name="originalMessage">Исходные данные</param>
        /// <param name="signedMessage">Подписанный хеш</param>
        public static bool VerifyData(string originalMessage, string signedMessage, RSAParameters publicKey)
        {
            // Stays false when verification fails or any exception occurs, such as a password that
            // is not valid Base64; the message is only printed to the console.
            bool success = false;
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                try
                {
                    byte[] bytesToVerify = new UTF8Encoding().GetBytes(originalMessage);
                    byte[] signedBytes = Convert.FromBase64String(signedMessage);

                    rsa.ImportParameters(publicKey);

                    SHA512Managed Hash = new SHA512Managed();

                    byte[] hashedData = Hash.ComputeHash(signedBytes);

                    // Checks a PKCS#1 signature over the UTF-8 bytes of the message using SHA-512,
                    // mapped to its OID.
                    success = rsa.VerifyData(bytesToVerify, CryptoConfig.MapNameToOID("SHA512"), signedBytes);
                }
                catch (CryptographicException e)
                {
                    Console.WriteLine(e.Message);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
                finally
                {
                    // Keeps the imported public key from being persisted in the key container.
                    rsa.PersistKeyInCsp = false;
                }
            }
            return success;
        }

        /// <summary>
        /// Returns true when the stored timestamp is earlier than the file's creation time or later
        /// than the current clock; otherwise it refreshes the stored timestamp and returns false. A
        /// missing or empty file returns false.
        /// </summary>
        public static bool isCheating()
        {
            if (!Exists() || isEmpty()) 
                return false;

            StreamReader sr = new StreamReader(File.OpenRead(pathToLicenseDir + licenseFileName));
            string line = sr.ReadToEnd();

            sr.Close();
            string[] data = line.Split('-');
            DateTime date = File.GetCreationTime(pathToLicenseDir + licenseFileName);
            // The stored timestamp loses its fractional seconds through ToString, so a file
            // created at 10:00:00.5 holding "10:00:00" would fail the comparison without this
            // one-second slack.
            date = date.AddSeconds(-1);
            if (date.CompareTo(DateTime.Parse(Decrypt(data[2]))) <= 0)
            {
                date = DateTime.Parse(Decrypt(data[2]));
                if (date.CompareTo(DateTime.Now) <= 0)
                {
                    // An expired trial returns End here and skips the refresh; a full license also
                    // returns End from the trial check, so its timestamp is never rewritten.
                    if (Check(LicenseType.Trial) == CheckResult.End)
                        return false;

                    FileStream fil = File.OpenWrite(pathToLicenseDir + licenseFileName);
                    StreamWriter sw = new StreamWriter(fil);
                    // Positions the stream just after the last '-', so only the timestamp field is
                    // overwritten while user and password stay in place.
                    fil.Seek(line.LastIndexOf('-') + 1, SeekOrigin.Begin);
                    sw.Write(Crypt(DateTime.Now.ToString()));
                    sw.Close();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Перекодировка строки с датой
        /// </summary>
        /// <param name="data">Строка с датой</param>
        /// <returns></returns>
        private static string Crypt(string data)
        {
            // Swaps each digit, '.', ':' and space for a fixed letter and keeps any other
            // character; for example "10.05" becomes "BARAo". Decrypt applies the reverse table.
            string result = string.Empty;
            foreach (char x in data)
                switch (x)
                {
                    case '0': result += "A"; break;
                    case '1': result += "B"; break;
                    case '2': result += "T"; break;
                    case '3': result += "O"; break;
                    case '4': result += "S"; break;
                    case '5': result += "o"; break;
                    case '6': result += "f"; break;
                    case '7': result += "t"; break;
                    case '8': result += "G"; break;
                    case '9': result += "C"; break;
                    case '.': result += "R"; break;
                    case ':': result += "F"; break;
                    case ' ': result += "Z"; break;
                    default: result += x; break;
                }
            return result;
        }

        /// <summary>
        /// Maps each substitution letter back to its digit, dot, colon or space, so DateTime.Parse
        /// can read a timestamp written by Crypt.
        /// </summary>
        private static string Decrypt(string data)
        {
            string result = string.Empty;
            foreach (char x in data)
                switch (x)
                {
                    case 'A': result += "0"; break;
                    case 'B': result += "1"; break;
                    case 'T': result += "2"; break;
                    case 'O': result += "3"; break;
                    case 'S': result += "4"; break;
                    case 'o': result += "5"; break;
                    case 'f': result += "6"; break;
                    case 't': result += "7"; break;
                    case 'G': result += "8"; break;
                    case 'C': result += "9"; break;
                    case 'R': result += "."; break;
                    case 'F': result += ":"; break;
                    case 'Z': result += " "; break;
                    default: result += x; break;
                }
            return result;
        }

        /// <summary>
        /// Re-verifies the stored key instead of trusting the file's presence; reads at most 1024
        /// ASCII bytes.
        /// </summary>
        public static CheckResult Check(LicenseType type)
        {
            if (!Exists() || isEmpty())
                return CheckResult.NotExists;
            FileStream f = File.OpenRead(pathToLicenseDir + licenseFileName);
            if (f != null)
            {
                byte[] data = new byte[1024];

                int textSize = f.Read(data, 0, data.Length);
                string text = Encoding.ASCII.GetString(data, 0, textSize);

                string[] inFile = text.Split('-');
                f.Close();

                DateTime now = DateTime.Now;

                if (type == LicenseType.Trial)
                {
                    for (int i = 0; i < actualDaysCount; i++)
                    {
                        // The signed message is user + salt + "TRIAL" + date as yyyy.MM.dd; each
                        // pass moves now back one day, so End means no date from today back
                        // through nine days earlier matched.
                        if (VerifyData(inFile[0] + salt + trial + now.ToString("yyyy.MM.dd"), inFile[1], PublicTest))
                            return CheckResult.Good;
                        now = now.AddDays(-1);
                    }
                    return CheckResult.End;
                }
                else
                {
                    // The full-license message carries no date, so a valid full key verifies on
                    // every day.
                    if (VerifyData(inFile[0] + salt + full, inFile[1], PublicTest))
                        return CheckResult.Good;
                    if (type == LicenseType.Trial)
                        return CheckResult.NoTrial;
                    else
                        return CheckResult.NoFull;
                }
            }
            return CheckResult.NotExists;
        }

        /// <summary>
        /// Проверяет лицензию и сохраняет её в файл
        /// </summary>
        /// <param name="user">Имя пользователя</param>
        /// <param name="password">Подпись</param>
        /// <param name="type">Тип лицензии - пробная или навсегда</param>
        /// <returns></returns>
        public static CheckResult Check(string user, string password, LicenseType type)
        {
            // When Exists is true it has already set pathToLicenseDir; otherwise CreateFolder sets
            // it and creates the directory before the write.
            if (!Exists())
                CreateFolder();

            DateTime now = DateTime.Now;
            if (type == LicenseType.Trial)
            {
                for (int i = 0; i < actualDaysCount; i++)
                {
                    if (VerifyData(user + salt + trial + now.ToString("yyyy.MM.dd"), password, PublicTest))
                    {
                        writeToLicenseFile(user, password, pathToLicenseDir + licenseFileName);
                        return CheckResult.Good;
                    }
                    now = now.AddDays(-1);
                }
            }
            else
                if (VerifyData(user + salt + full, password, PublicTest))
                {
                    writeToLicenseFile(user, password, pathToLicenseDir + licenseFileName);
                    return CheckResult.Good;
                }

            return CheckResult.End;
        }

        #region Public Properties

        public static string UserName
        {
            get { return userName; }
        }

        public static string Password
        {
            get { return password; }
        }

        public static string KeysFolder
        {
            // Built from the current working directory at each call, so the result changes if that
            // directory changes.
            get { return System.Environment.CurrentDirectory + keysFolder; }
        }

        public static int ActualDaysCount
        {
            get { return actualDaysCount; }
        }

        #endregion Public Methods


    }
}
