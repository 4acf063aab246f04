using Microsoft.Win32;

namespace netz.Trial
{
    public class CheckParams
    {
        /// <summary>
        /// Returns the buy URL kept in the current user's registry under Software\company\product,
        /// value name, or null where there is none.
        /// </summary>
        public static string regGetBuyURL(string company, string product, string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\" + company + "\\" + product))
            {
                if (key == null)
                    return null;
                return key.GetValue(name) as string;
            }
        }
    }
}
