/*
 * Validates and creates activation keys bound to a network adapter's MAC address. A key is the
 * text expireDate/appType/mac, expireDate/mac, or several records joined by '@', AES-encrypted
 * with a key and IV derived from DefConst values, then Base64-encoded. ConvertGenKey2String
 * reverses this, and DecodeJalvatiaAuth checks the records against each local adapter through
 * CheckKeyValidation. Results go into static fields that JalvatiaServerAuth and USBDongleLicense
 * also write, so the last successful check decides them. CreateBase64GenKey issues keys in the
 * same format for the server.
 */
using System;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Jalvatia.Common;

namespace Jalvatia.License {
    /// <summary>
    /// The integer values matter: keys and server replies carry the licence kind as its number,
    /// which is cast or parsed back into this enum.
    /// </summary>
    public enum APPLICATION_TYPE {
        LS_ONLY,
        ALL,
        ONLY_COLLECTOR,
        ONLY_ANALYSIS,
        DEMO,
        // Names the program's menus use for the licence kinds above.
        LS = LS_ONLY, MONITOR = LS_ONLY, ENGINEER = ALL, MONITORING = ONLY_COLLECTOR, ANALYSIS = ONLY_ANALYSIS
    }

    public static class JalvatiaAutorization {
        /// <summary>
        /// Last activation key read, validated or created; CreateBase64GenKey overwrites it on the
        /// server side too.
        /// </summary>
        public static string genClientKey = null;
        /// <summary>
        /// Expiry as yyyyMMdd, from the last MAC-matching check or the server reply.
        /// </summary>
        public static string resultDate = null;
        /// <summary>
        /// Records which check succeeded last: 0 for the USB dongle, 1 for a local license file, 2
        /// for the license server.
        /// </summary>
        public static int checkNum;

        public static APPLICATION_TYPE AppType { set; get; }

        /// <summary>
        /// Accepts the first top-level .lic file in the working directory whose full path contains
        /// "fendaza" and whose text is a valid key. Files that fail are skipped rather than ending
        /// the search.
        /// </summary>
        public static bool LicenseCheck() {
            var dirInfo = new DirectoryInfo(Directory.GetCurrentDirectory());

            if (!dirInfo.Exists) {
                return false;
            }

            //단일 사용 조건
            var licFiles = dirInfo.GetFiles("*.lic", SearchOption.TopDirectoryOnly);
            if (licFiles == null || licFiles.Length == 0) {
                return false;
            }

            foreach (FileInfo fInfo in licFiles) {
                if (fInfo.FullName.Contains("fendaza")) {
                    // The whole file text is the key, so a trailing newline makes its length
                    // differ from KEY_MAX_LENGTH and Base64StringToByte rejects it.
                    string keyStr = File.ReadAllText(fInfo.FullName);
                    if (IsValidActivationKey(keyStr)) {
                        checkNum = 1;
                        genClientKey = keyStr;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false when the key does not decode to text. Otherwise it matches the decoded
        /// records against this machine's adapters and, on success, stores the key in genClientKey.
        /// </summary>
        public static bool IsValidActivationKey(string activationKey) {
            string convertKeyStr = ConvertGenKey2String(activationKey);
            if (string.IsNullOrEmpty(convertKeyStr)) {
                return false;
            }

            string ms = string.Empty;
            if (DecodeJalvatiaAuth(convertKeyStr, out ms)) {
                genClientKey = activationKey;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns an empty string, not null, when the key is not canonical 44-character Base64 or
        /// decryption fails, so callers test for emptiness.
        /// </summary>
        public static string ConvertGenKey2String(string activationKey) {
            string keyStr = string.Empty;

            byte[] macKey = Base64StringToByte(activationKey);
            if (macKey != null) {
                byte[] convertBytes = Decrypt(macKey, DefConst.CRYPTO_PW);
                if (convertBytes != null) {
                    keyStr = ByteToString(convertBytes);
                }
            }

            return keyStr;
        }

        /// <summary>
        /// Base64 키 생성 방법
        /// </summary>
        /// <param name="expireDate">yyyyMMdd</param>
        /// <param name="appType">APPLICATION_TYPE</param>
        /// <param name="macAddress">MACAddress(Format 00-00-00-00-00-00-00)</param>
        public static string CreateBase64GenKey(string expireDate, int appType, string macAddress) {
            // Example: an eight-digit date, appType 1 and a 17-character MAC make 28 bytes. PKCS7
            // pads these to 32 bytes of ciphertext, which Base64 turns into the 44 characters
            // Base64StringToByte requires.
            macAddress = $"{expireDate}/{appType}/{macAddress}";
            genClientKey = Convert.ToBase64String(Encrypt(StringToByte(macAddress), DefConst.CRYPTO_PW));
            return genClientKey;
        }

        /// <summary>
        /// The MAC must equal myMacAddress exactly and the date must not have passed. ms,
        /// resultDate and AppType are set only when the MAC matches; otherwise ms is the
        /// deactivated message.
        /// </summary>
        public static bool CheckKeyValidation(string keyDate, string keyAppType, string keyMacAddress, string myMacAddress, out string ms) {
            DateTime Current_time = DateTime.Now;
            DateTime keyDateTime = DateTime.ParseExact(keyDate, "yyyyMMdd", null);

            double remainTime = (keyDateTime - Current_time).TotalMinutes;

            // keyDateTime is midnight of the expiry day, so remainTime is already negative during
            // that day. The same-date test keeps the key valid until the day ends; it counts as
            // expired from the next day.
            bool chkTime = (!keyDateTime.Date.Equals(Current_time.Date) && remainTime < 0) ? true : false;
            bool chkMac = keyMacAddress.Equals(myMacAddress);

            if (!chkMac) {
                ms = "Deactivated Key";
            } else {
                string tmpDate = keyDateTime.ToString("yyyy-MM-dd");

                if (chkTime) {
                    ms = "Your Account has Expired : \n" + tmpDate;
                } else {
                    ms = "Autorization Success, Your Expiration Date : \n" + tmpDate;
                }

                resultDate = keyDateTime.ToString("yyyyMMdd");

                // Enum.Parse accepts the numeric text CreateBase64GenKey writes, so a stored 1
                // yields ALL.
                AppType = (APPLICATION_TYPE)Enum.Parse(typeof(APPLICATION_TYPE), keyAppType);
            }

            return (chkMac && !chkTime);
        }

        /// <summary>
        /// Form for two-field keys that carry no licence kind: the same date and MAC rules apply,
        /// but a match always grants LS_ONLY.
        /// </summary>
        public static bool CheckKeyValidation(string keyDate, string keyMacAddress, string myMacAddress, out string ms) {
            DateTime Current_time = DateTime.Now;
            DateTime keyDateTime = DateTime.ParseExact(keyDate, "yyyyMMdd", null);

            double remainTime = (keyDateTime - Current_time).TotalMinutes;

            bool chkTime = (!keyDateTime.Date.Equals(Current_time.Date) && remainTime < 0) ? true : false;
            bool chkMac = keyMacAddress.Equals(myMacAddress);

            if (!chkMac) {
                ms = "Deactivated Key";
            } else {
                string tmpDate = keyDateTime.ToString("yyyy-MM-dd");

                if (chkTime) {
                    ms = "Your Account has Expired : \n" + tmpDate;
                } else {
                    ms = "Autorization Success, Your Expiration Date : \n" + tmpDate;
                }

                resultDate = keyDateTime.ToString("yyyyMMdd");

                AppType = APPLICATION_TYPE.LS_ONLY;
            }

            return (chkMac && !chkTime);
        }

        /// <summary>
        /// ms starts as the deactivated message so it is set even when no adapter has a MAC. After
        /// the loop it holds the message from the last record checked.
        /// </summary>
        public static bool DecodeJalvatiaAuth(string key, out string ms) {
            ms = "Deactivated Key";

            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces()) {
                string mac = ToMacFormat(adapter.GetPhysicalAddress().ToString());
                if (!string.IsNullOrEmpty(mac)) {
                    // With '@', every record must have exactly three fields; one malformed record
                    // rejects the whole key even if a later record would match.
                    if (key.Contains("@")) {
                        var keys = key.Split('@');
                        for (int i = 0; i < keys.Length; i++) {
                            string[] tmpKeys = keys[i].Split('/');
                            if (tmpKeys.Length != 3) {
                                return false;
                            }

                            if (CheckKeyValidation(tmpKeys[0], tmpKeys[1], tmpKeys[2], mac, out ms)) {
                                return true;
                            }
                        }
                    } else {
                        string[] tmpKeys = key.Split('/');

                        switch (tmpKeys.Length) {
                            case 3:
                                if (CheckKeyValidation(tmpKeys[0], tmpKeys[1], tmpKeys[2], mac, out ms)) {
                                    return true;
                                } else {
                                    // This continue advances the adapter loop, so a record that
                                    // fails for one adapter is retried against the next adapter's
                                    // MAC.
                                    continue;
                                }

                            case 2:
                                if (CheckKeyValidation(tmpKeys[0], tmpKeys[1], mac, out ms)) {
                                    return true;
                                } else {
                                    continue;
                                }
                            // Any other field count is treated as malformed and stops the search
                            // at once.
                            default:
                                return false;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Inserts '-' after every second character except the last, e.g. "001A2B" becomes
        /// "00-1A-2B". An empty physical address yields an empty string, which callers treat as no
        /// MAC.
        /// </summary>
        public static string ToMacFormat(string str) {
            string str2 = string.Empty;
            char[] chars = str.ToCharArray();
            for (int i = 0; i < chars.Length; i++) {
                if (i % 2 == 0) {
                    str2 += chars[i].ToString();
                } else {
                    str2 += chars[i].ToString();
                    if (i != (chars.Length - 1)) {
                        str2 += "-";
                    }
                }
            }

            return str2;
        }

        public static string ByteToString(byte[] strByte) {
            return Encoding.UTF8.GetString(strByte);
        }

        public static byte[] StringToByte(string str) {
            return Encoding.Default.GetBytes(str);
        }

        private static readonly Regex rx = new Regex(
            @"^(?:[A-Za-z0-9+/]{4})*(?:[A-Za-z0-9+/]{2}[AEIMQUYcgkosw048]=|[A-Za-z0-9+/][AQgw]==)?$",
            RegexOptions.Compiled);

        /// <summary>
        /// Returns null unless the text is exactly KEY_MAX_LENGTH characters and matches rx, which
        /// requires canonical Base64 with zeroed padding bits. For 44 characters the length*6%8
        /// test is always zero.
        /// </summary>
        public static byte[] Base64StringToByte(string strBase64) {
            byte[] retVal = null;

            try {
                if (!string.IsNullOrEmpty(strBase64)) {
                    //키 길이 44바이트
                    if (strBase64.Length.Equals(DefConst.KEY_MAX_LENGTH)) {
                        if (strBase64.Length * 6 % 8 == 0 && rx.IsMatch(strBase64)) {
                            retVal = Convert.FromBase64String(strBase64);
                        }
                    }
                }
                return retVal;
            } catch (Exception e) {
                ExceptionManager.Instance.Add(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "Application", e, true);
                return retVal;
            }
        }

        /// <summary>
        /// PBKDF2 with the SHA-512 hash of the password as salt and 100000 iterations is
        /// deterministic, so encryption and decryption on any machine derive the same key from the
        /// same text.
        /// </summary>
        private static Rfc2898DeriveBytes CreateKey(string password) {
            byte[] passwordBytes = Encoding.UTF8.GetBytes(password);
            byte[] saltBytes = SHA512.Create().ComputeHash(passwordBytes);
            return new Rfc2898DeriveBytes(passwordBytes, saltBytes, 100000);
        }

        /// <summary>
        /// Same derivation applied to the vector text, so the IV is fixed as well.
        /// </summary>
        private static Rfc2898DeriveBytes CreateVector(string vector) {
            byte[] VectorBytes = Encoding.UTF8.GetBytes(vector);
            byte[] saltBytes = SHA512.Create().ComputeHash(VectorBytes);
            return new Rfc2898DeriveBytes(VectorBytes, saltBytes, 100000);
        }

        public static byte[] Encrypt(byte[] origin, string password) {
            try {
                RijndaelManaged aes = new RijndaelManaged();
                var key = CreateKey(password);
                var iv = CreateVector(DefConst.CRYPTO_VECTOR);
                aes.BlockSize = 128;
                aes.KeySize = 256;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                // Takes 32 bytes for the 256-bit key and 16 bytes for the 128-bit block from the
                // derivers.
                aes.Key = key.GetBytes(aes.KeySize / 8);
                aes.IV = iv.GetBytes(aes.BlockSize / 8);

                var encryptor = aes.CreateEncryptor(aes.Key, aes.IV);
                using (MemoryStream ms = new MemoryStream()) {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write)) {
                        cs.Write(origin, 0, origin.Length);
                    }
                    // Disposing the CryptoStream flushes the final padded block, so ToArray must
                    // come after the inner using.
                    return ms.ToArray();
                }
            } catch (Exception e) {
                Console.WriteLine(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Mirrors Encrypt. A wrong key or damaged input fails on padding when the stream is
        /// disposed; the error is logged and the method returns null.
        /// </summary>
        public static byte[] Decrypt(byte[] crypted, string password) {
            try {
                RijndaelManaged aes = new RijndaelManaged();
                var key = CreateKey(password);
                var iv = CreateVector(DefConst.CRYPTO_VECTOR);
                aes.BlockSize = 128;
                aes.KeySize = 256;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = key.GetBytes(aes.KeySize / 8);
                aes.IV = iv.GetBytes(aes.BlockSize / 8);

                var decryptor = aes.CreateDecryptor(aes.Key, aes.IV);
                using (MemoryStream ms = new MemoryStream()) {
                    using (CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Write)) {
                        cs.Write(crypted, 0, crypted.Length);
                    }
                    return ms.ToArray();
                }
            } catch (Exception e) {
                ExceptionManager.Instance.Add(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "Application", e, true);
            }
            return null;
        }

        /// <summary>
        /// Returns the formatted MAC of the first adapter, in enumeration order, with a non-empty
        /// physical address, or an empty string. This is the value the server registers a client
        /// under.
        /// </summary>
        public static string GetMacAddress() {
            string myMac = string.Empty;

            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces()) {
                myMac = ToMacFormat(adapter.GetPhysicalAddress().ToString());
                if (!string.IsNullOrEmpty(myMac)) {
                    break;
                }
            }

            return myMac;
        }

        /// <summary>
        /// Returns the first SerialNumber property WMI reports for the operating system, or null
        /// when none is returned.
        /// </summary>
        public static string GetWindowsProductID() {
            return new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_OperatingSystem")
                .Get()
                .Cast<ManagementObject>()
                .SelectMany(managementObject => managementObject.Properties.Cast<PropertyData>(),
                    (managementObject, propertyData) => new { managementObject, propertyData })
                .Where(r => r.propertyData.Name == "SerialNumber")
                .Select(r => (string)r.propertyData.Value)
                .FirstOrDefault();
        }
    }
}
