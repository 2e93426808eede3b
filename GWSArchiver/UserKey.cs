/*
 * Keeps per-machine license data in one registry key under the current user: a user ID built from
 * random hex digits plus a code derived from a network adapter address, a constant common ID
 * string, and a stored product key. getUserID and getCommonID create the key and their value on
 * first use, while getProductKey only reads. CheckActivation combines them: the adapter code
 * embedded in the user ID must match a freshly computed one. It then uses hex pairs from the user
 * ID as one-based positions into the common ID and compares the three characters found there with
 * three characters taken from the product key.
 */
using System;
using System.Management;
using Microsoft.Win32;
using Microsoft.VisualBasic;

namespace GWSArchiver
{
    class UserKey
    {
        private String userkey;
        public String Userkey
        {
            get
            {
                return userkey;
            }
            set
            {
                userkey = value;
            }
        }
        #region UserID
        /// <summary>
        /// getUserID
        /// </summary>
        /// <returns>userid</returns>
        public String getUserID()
        {
            // TickCount is masked to stay non-negative, and the seed is incremented for each digit
            // so that every Random instance starts from a different seed.
            int seed = System.Environment.TickCount & Int32.MaxValue;
            int random;
            String tmp = "";
            String userID = "";
            RegistryKey retkey = Registry.CurrentUser.OpenSubKey("Software\\LorreLix\\Groove Workspace Backup", false);
            if (retkey == null)
            {
                //userid作成
                String mac = getMACTypeNumber();
                int maclen = mac.Length;
                if (mac != "0")
                {
                    for (int i = 0; i < 4; i++)
                    {
                        System.Random rnd = new Random(seed++);
                        // Next(1, 16) returns 1 to 15 because the upper bound is exclusive, so
                        // each digit is a single uppercase hex character and never 0.
                        random = rnd.Next(1, 16);
                        tmp += random.ToString("X");
                    }
                    // Layout: random digit 1, the decimal length of the adapter code, random
                    // digits 3 and 4, then the adapter code. For example, tmp "A3F7" and code
                    // "1B2C3" give "A5F71B2C3". The code is at most five hex digits (the largest
                    // sum is 0x2FA03), so it always starts at index 4.
                    userID = tmp.Substring(0, 1) + maclen.ToString() + tmp.Substring(2, 2) + mac;
                }
                else
                {
                    userID = "0";
                }
                retkey = Registry.CurrentUser.CreateSubKey("Software\\LorreLix\\Groove Workspace Backup");
                retkey.SetValue("userid", userID);
            }
            else
            {
                //userid取得
                userID = (String)retkey.GetValue("userid");
            }
            // The key is closed on both paths: after creation and after reading.
            retkey.Close();
            return userID;
        }
        #endregion

        #region CommonID
        /// <summary>
        /// getComonID
        /// </summary>
        /// <returns>commonID</returns>
        public String getCommonID()
        {
            String comID = "";
            // Any exception is shown in a message box, and the method returns whatever comID held
            // at that point.
            try
            {
                RegistryKey retkey = Registry.CurrentUser.OpenSubKey("Software\\LorreLix\\Groove Workspace Backup", false);
                if (retkey == null)
                {
                    //CommonID作成
                    comID = "3B4C5C5D6E7E7F819192A3B4B4C5D6D6E7F8F8192A2A3B4C4C5D6E6E7F818192A3A3B4C5C5D6E7F7F819292A3B4B4C5D6D6E7F8F8192A2A3B4C4C5D6E6E7F818192A3B3B4C5D5D6E7F7F819292A3B4B4C5D6D6E7F8F8192A2A3B4C4C5D6E7E7F819192A3B3B4C5D5D6E7F7F819292A3B4B4C5D6D6E7F8F8192A3A3B4C5C5D6E";
                    // getUserID creates the same key, so whichever method runs first creates it
                    // and the other only adds its value.
                    retkey = Registry.CurrentUser.CreateSubKey("Software\\LorreLix\\Groove Workspace Backup");
                    retkey.SetValue("commonid", comID);
                }
                else
                {
                    //CommonID取得
                    comID = (String)retkey.GetValue("commonid");
                    //キーをWrite
                    if (comID == null)
                    {
                        //CommonID作成
                        comID = "3B4C5C5D6E7E7F819192A3B4B4C5D6D6E7F8F8192A2A3B4C4C5D6E6E7F818192A3A3B4C5C5D6E7F7F819292A3B4B4C5D6D6E7F8F8192A2A3B4C4C5D6E6E7F818192A3B3B4C5D5D6E7F7F819292A3B4B4C5D6D6E7F8F8192A2A3B4C4C5D6E7E7F819192A3B3B4C5D5D6E7F7F819292A3B4B4C5D6D6E7F8F8192A3A3B4C5C5D6E";
                        retkey = Registry.CurrentUser.CreateSubKey("Software\\LorreLix\\Groove Workspace Backup");
                        retkey.SetValue("commonid", comID);
                    }
                }
                retkey.Close();
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
            return comID;
        }
        #endregion

        #region NetworkCard
        /// <summary>
        /// getMACTypeNumber
        /// </summary>
        /// <returns>(string)num</returns>
        public String getMACTypeNumber()
        {
            String mac = "";
            String[] macArray;
            int num = 0;
            String macCode = "0";

            ManagementObjectSearcher objMSearcher = null;
            ManagementObjectCollection objMCollection = null;
            try
            {

                objMSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration");
                objMCollection = objMSearcher.Get();


                // Adapters are scanned in the order WMI returns them, and the last one with a
                // non-null MacAddress wins.
                foreach (ManagementObject objMObject in objMCollection)
                {
                    if (objMObject["MacAddress"] != null)
                    {
                       mac = objMObject["MacAddress"].ToString();
                    }
                }

                // Expects six colon-separated hex pairs. If no address was found, mac is empty,
                // the indexing below throws, the exception is caught, and the method returns "0".
                macArray = Strings.Split(mac, ":");
                // The pairs are multiplied two by two, summed and written as hex; for example,
                // pairs 02 03 04 05 06 07 give 6+20+42=68, which is "44".
                int numa = Convert.ToInt32(macArray[0].ToString(), 16) * Convert.ToInt32(macArray[1].ToString(), 16);
                int numb = Convert.ToInt32(macArray[2].ToString(), 16) * Convert.ToInt32(macArray[3].ToString(), 16);
                int numc = Convert.ToInt32(macArray[4].ToString(), 16) * Convert.ToInt32(macArray[5].ToString(), 16);
                num = numa + numb + numc;
                macCode = num.ToString("X");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Source);
                Console.WriteLine(ex.Message);
            }

            return macCode;
        }
        #endregion

        #region ProductKey
        /// <summary>
        /// getProductKey
        /// </summary>
        /// <returns>productkey</returns>
        public String getProductKey()
        {
            String productkey = "";
            RegistryKey retkey = Registry.CurrentUser.OpenSubKey("Software\\LorreLix\\Groove Workspace Backup", false);
            if (retkey != null)
            {
                productkey = (String)retkey.GetValue("productkey");
                // A missing value becomes an empty string, so callers get "" whether the key or
                // the value is absent.
                if (productkey == null)
                {
                    productkey = "";
                }
                retkey.Close();
            }
            return productkey;
        }
        #endregion

        #region Activation
        /// <summary>
        /// プロダクト登録しているかチェックする
        /// </summary>
        /// <returns>Yes or No</returns>
        public Boolean CheckActivation()
        {
            Boolean bl = false;
            String mac;
            String userID = getUserID();
            /** インストールマシンごとに同じレジストリへ固有番号を書き込んだことで、
             *  同じIDでもマシンを共有していないか、の危険性が発生したので
             *  ネットワークカードを取得してチェックを行う*/
            String userMac = userID.Substring(4);
            String productKey = getProductKey();
            String[] keys;
            String cId = getCommonID();
            //キーに記録されたネットワークカードが同じかどうか
            mac = getMACTypeNumber();
            // A changed adapter or an empty product key ends the check with false.
            if (userMac == mac && productKey != "")
            {
                keys = Strings.Split(productKey, "-");
                // Takes the fourth character of the first dash segment, the second of the second
                // segment, and the third of the fourth segment; the key needs at least four
                // segments.
                String cutKey = keys[0].Substring(3, 1) + keys[1].Substring(1, 1) + keys[3].Substring(2, 1);

                // These are overlapping hex pairs at characters 1-2, 2-3 and 3-4. For "A5F71B2C3"
                // they are 0xA5=165, 0x5F=95 and 0xF7=247, used below as one-based positions 165,
                // 95 and 247.
                int numMac = Convert.ToInt32(userID.Substring(0, 2), 16);
                int lenMac = Convert.ToInt32(userID.Substring(1, 2), 16);
                int noneMac = Convert.ToInt32(userID.Substring(2, 2), 16);
                String strMac = "";
                String lenStrMac = "";
                String noneStrMac = "";
                String final = "";

                if (cId != null)
                {
                    //キーがきちんと取れている場合
                    if (cId.Length == 255)
                    {
                        strMac = cId.Substring(numMac - 1, 1);
                        lenStrMac = cId.Substring(lenMac - 1, 1);
                        noneStrMac = cId.Substring(noneMac - 1, 1);
                        final = strMac + lenStrMac + noneStrMac;
                        // True only when all three picked characters match the product key
                        // characters in order; any earlier failing step leaves the result false.
                        if (final == cutKey)
                        {
                            bl = true;

                        }
                    }
                }
            }
            return bl;
        }
        #endregion
    }
}
