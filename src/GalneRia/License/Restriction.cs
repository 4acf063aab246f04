/*
 * Keeps a small record for each file under the user's application-data folder. It holds three
 * fields, a creation time, a last-access time and an open counter, joined by '-' and each passed
 * through a character substitution. Create writes the record, making the folder first when needed;
 * the two Check overloads test it against a deadline or a maximum count; Clear deletes it. Before
 * reading, each Check calls isCheating. When the stored times are in order, isCheating also
 * rewrites the last-access time to now and increments the counter, so every Check call counts as
 * one access.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Management;

namespace GalneRia.License
{
    public class Restriction
    {
        /// <summary>
        /// Null until CreateFolder or Exists fills it. Every record path is built by concatenating
        /// onto it and relies on the trailing backslash of restrictionFolderName.
        /// </summary>
        private static string pathToRestrictionDir = null;
        private static string restrictionFolderName = @"\ABTO\GalneRia\";
        private static string restrictionFileName = "GalneRia.restriction";

        /// <summary>
        /// Returns true only when it had to create the directory; returns false when the directory
        /// already existed.
        /// </summary>
        private static bool CreateFolder()
        {
            if(pathToRestrictionDir == null)
                pathToRestrictionDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData).ToString() + restrictionFolderName;
            if(!Directory.Exists(pathToRestrictionDir))
            {
                Directory.CreateDirectory(pathToRestrictionDir);
                return true;
            }
            return false;
        }
        /// <summary>
        /// The record for fileName "doc.txt" is the file "doc.txt.GalneRia.restriction" inside the
        /// folder. Exists also fills pathToRestrictionDir, which later methods depend on.
        /// </summary>
        public static bool Exists(string fileName)
        {
            if(pathToRestrictionDir == null)
                pathToRestrictionDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData).ToString() + restrictionFolderName;

            if((Directory.Exists(pathToRestrictionDir)) && (File.Exists(pathToRestrictionDir + fileName + "." + restrictionFileName)))
                return true;
            return false;
        }

        /// <summary>
        /// A missing record counts as empty; otherwise the record is non-empty if at least one of
        /// its first 100 bytes can be read.
        /// </summary>
        public static bool isEmpty(string fileName)
        {
            if (Exists(fileName))
            {
                FileStream file = File.OpenRead(pathToRestrictionDir + fileName + "." + restrictionFileName);
                Byte[] bytes = new Byte[100];
                if (file.Read(bytes, 0, bytes.Length) > 0)
                {
                    file.Close();
                    return false;
                }
                file.Close();
            }
            return true;
        }

        /// <summary>
        /// Deletes only an existing, non-empty record; if the delete throws, the exception message
        /// is shown and false is returned.
        /// </summary>
        public static bool Clear(string fileName)
        {
            if (Exists(fileName) && !isEmpty(fileName))
            {
                try
                {
                    File.Delete(pathToRestrictionDir + fileName + "." + restrictionFileName);
                    return true;
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return false;
                }
            }
            else
                return false;

        }
      
        /// <summary>
        /// A negative counter is rejected and nothing is written. File.Create replaces any existing
        /// record. The times are stored in the culture-dependent ToString form, which
        /// DateTime.Parse reads back elsewhere.
        /// </summary>
        private static bool writeToRestrictionFile(string fileName, DateTime creationTime, DateTime lastAccess, int openCounter)
        {
            if (openCounter >= 0)
            {
                Byte[] bytes = Encoding.ASCII.GetBytes(Crypt(creationTime.ToString()) + "-" + Crypt(lastAccess.ToString()) + "-" + Crypt(Convert.ToString(openCounter)));
                FileStream file = File.Create(pathToRestrictionDir + fileName + "." + restrictionFileName);
                if (file == null)
                {
                    return false;
                }
                file.Write(bytes, 0, bytes.Length);
                file.Close();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false (passes) only when creation &lt;= last access &lt;= now, and in that case
        /// it updates the record in place. Every other ordering returns true and leaves the file
        /// unchanged.
        /// </summary>
        private static bool isCheating(string fileName)
        {
            StreamReader file = new StreamReader(File.OpenRead(pathToRestrictionDir + fileName + "." + restrictionFileName));
            string text = file.ReadToEnd();
            file.Close();
            string[] datas = text.Split('-');
            if (DateTime.Parse(Decrypt(datas[0])).CompareTo(DateTime.Parse(Decrypt(datas[1]))) <= 0)
            {
                if (DateTime.Parse(Decrypt(datas[1])).CompareTo(DateTime.Now) <= 0)
                {

                    FileStream fileStream = File.OpenWrite(pathToRestrictionDir + fileName + "." + restrictionFileName);
                    StreamWriter streamWriter = new StreamWriter(fileStream);

                    // Seeks to just past the first '-', so the creation field is kept. The
                    // character index equals the byte offset because the record was written as
                    // ASCII.
                    fileStream.Seek(text.IndexOf('-') + 1, SeekOrigin.Begin);
                    // Writes the new last-access time and the counter plus one; a stored counter
                    // of 2 becomes 3.
                    streamWriter.Write(Crypt(DateTime.Now.ToString()) + "-" + Crypt(Convert.ToString(Convert.ToInt32(Decrypt(datas[2])) + 1)));
                    streamWriter.Flush();
                    // Truncates whatever remains of the old text when the new fields are shorter
                    // than the old ones.
                    fileStream.SetLength(fileStream.Position);

                    streamWriter.Close();
                    return false;
                }
            }
            return true;



        }
        /// <summary>
        /// Replaces each digit, '.', ':' and space with a fixed letter and passes every other
        /// character through unchanged.
        /// </summary>
        private static string Crypt(string data)
        {
            string result = string.Empty;
            foreach (char ch in data)
            {
                switch (ch)
                {
                    case '0':
                        result += "A";
                        break;
                    case '1':
                        result += "B";
                        break;
                    case '2':
                        result += "T";
                        break;
                    case '3':
                        result += "O";
                        break;
                    case '4':
                        result += "S";
                        break;
                    case '5':
                        result += "o";
                        break;
                    case '6':
                        result += "f";
                        break;
                    case '7':
                        result += "t";
                        break;
                    case '8':
                        result += "G";
                        break;
                    case '9':
                        result += "C";
                        break;
                    case '.':
                        result += "R";
                        break;
                    case ':':
                        result += "F";
                        break;
                    case ' ':
                        result += "Z";
                        break;
                    default:
                        result += ch;
                        break;
                }
            }
            return result;
        }
        /// <summary>
        /// Maps each letter that Crypt produces back to its original character; any other character
        /// is kept as is.
        /// </summary>
        private static string Decrypt(string data)
        {
            string result = string.Empty;
            foreach (char ch in data)
            {
                switch (ch)
                {
                    case 'A':
                        result += "0";
                        break;
                    case 'B':
                        result += "1";
                        break;
                    case 'T':
                        result += "2";
                        break;
                    case 'O':
                        result += "3";
                        break;
                    case 'S':
                        result += "4";
                        break;
                    case 'o':
                        result += "5";
                        break;
                    case 'f':
                        result += "6";
                        break;
                    case 't':
                        result += "7";
                        break;
                    case 'G':
                        result += "8";
                        break;
                    case 'C':
                        result += "9";
                        break;
                    case 'R':
                        result += ".";
                        break;
                    case 'F':
                        result += ":";
                        break;
                    case 'Z':
                        result += " ";
                        break;
                    default:
                        result += ch;
                        break;
                }
            }
            return result;
        }
        /// <summary>
        /// Returns false when the record is missing or empty or fails isCheating. isCheating has
        /// just set the last access to now, so the comparison amounts to now &lt;= over: a deadline
        /// of tomorrow gives true, yesterday gives false.
        /// </summary>
        public static bool Check(string fileName, DateTime over)
        {
            if (Exists(fileName) && !isEmpty(fileName))
            {
                if (!isCheating(fileName))
                {
                    // Reads the file again after isCheating's rewrite, so the fields hold the
                    // values just written.
                    FileStream file = File.OpenRead(pathToRestrictionDir + fileName + "." + restrictionFileName);
                    if (file != null)
                    {
                        Byte[] bytes = new Byte[1024];
                        int length = file.Read(bytes, 0, bytes.Length);
                        string[] datas = Encoding.ASCII.GetString(bytes, 0, length).Split('-');
                        file.Close();
                        if (DateTime.Parse(Decrypt(datas[1])).CompareTo(over) > 0)
                            return false;
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Compares the counter after isCheating's increment. With a stored 2 and maxCount 3, the
        /// counter becomes 3 and the call returns true; the next call makes it 4 and returns false.
        /// A negative maxCount returns false without touching the file.
        /// </summary>
        public static bool Check(string fileName, int maxCount)
        {
            if (Exists(fileName) && !isEmpty(fileName) && (maxCount >= 0))
            {
                if (!isCheating(fileName))
                {
                    FileStream file = File.OpenRead(pathToRestrictionDir + fileName + "." + restrictionFileName);
                    if (file != null)
                    {
                        Byte[] bytes = new Byte[1024];
                        int length = file.Read(bytes, 0, bytes.Length);
                        string[] datas = Encoding.ASCII.GetString(bytes, 0, length).Split('-');
                        file.Close();
                        if (Convert.ToInt32(Decrypt(datas[2])).CompareTo(maxCount) > 0)
                            return false;
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Makes the folder only when the record is absent, and returns false with no file written
        /// when fileOpenCount is negative.
        /// </summary>
        public static bool Create(string fileName, DateTime fileCreationTime, DateTime fileLastAccess, int fileOpenCount)
        {
            if(!Exists(fileName))
                CreateFolder();
            if (writeToRestrictionFile(fileName, fileCreationTime, fileLastAccess, fileOpenCount) == true)
                return true;
            return false;
        }
    }
}
