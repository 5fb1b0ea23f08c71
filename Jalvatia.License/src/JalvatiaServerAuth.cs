/*
 * Runs both sides of the network license. The client side reads a server address from a config
 * file and asks the server through ClientSocket. The server side, IsValidClient, is called by
 * ServerSocket for each incoming MAC. The server keeps one encrypted key per line in a license
 * file and admits new MACs until LimitClientCount lines exist, stamping them with an expiry from
 * GenDateKey and the kind in AppType. Outcomes are reported as Already, Confirm or an error text.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace Jalvatia.License {
    /// <summary>
    /// Selects how GenDateKey computes the expiry for a newly registered client; SELECT uses the
    /// ExpireDate string.
    /// </summary>
    public enum EXPIRE_DATE {
        MONTH = 0,
        YEAR = 1,
        UNLIMITED = 2,
        SELECT = 3
    }

    public static class JalvatiaServerAuth {
        public static int RegisteredClientCount = 0;
        public static EXPIRE_DATE ExpireDateType = EXPIRE_DATE.MONTH;
        public static APPLICATION_TYPE AppType;
        public static string ExpireDate = null;
        public static int LimitClientCount = 10;

        /// <summary>
        /// Expects the config text as ip/port; extra '/' fields are ignored. Any connection or
        /// reply failure returns false without touching the shared state.
        /// </summary>
        public static bool LicenseCheck() {
            string filePath = Path.Combine(Directory.GetCurrentDirectory(), DefConst.SERVER_CONFIG);
            if (File.Exists(filePath)) {
                string[] configInfo = File.ReadAllText(filePath).Split('/');
                if (configInfo.Length < 2) {
                    return false;
                }

                string serverIP = configInfo[0];
                string serverPort = configInfo[1];

                string expireDate = string.Empty;
                int appType = -1;
                string resultMsg = string.Empty;

                if (ClientSocket.Connect(serverIP, serverPort, JalvatiaAutorization.GetMacAddress(), out expireDate, out appType, out resultMsg)) {
                    JalvatiaAutorization.checkNum = 2;
                    JalvatiaAutorization.resultDate = expireDate;
                    // The reply's integer is cast without a range check into the AppType of both
                    // this class and JalvatiaAutorization.
                    JalvatiaAutorization.AppType = AppType = (APPLICATION_TYPE)appType;
                    return true;
                } else {
                    return false;
                }
            }
            return false;
        }

        private static bool IsValidDate(string serverSideExpireDate) {
            // Compares today at midnight with the expiry at midnight, so a client stays valid
            // through its expiry day.
            if (DateTime.ParseExact(DateTime.Now.ToString("yyyyMMdd"), "yyyyMMdd", CultureInfo.InvariantCulture) <= DateTime.ParseExact(serverSideExpireDate, "yyyyMMdd", CultureInfo.InvariantCulture)) {
                return true;
            }
            return false;
        }

        public static bool IsValidClient(string clientMac, out string expireDate, out int appType, out string resultMsg) {
            try {
                resultMsg = string.Empty;
                string currentPath = Directory.GetCurrentDirectory();
                string licenseFilePath = Path.Combine(currentPath, DefConst.SERVER_LICENSE_NAME);

                // The default expiry and kind are computed before the file lookup, so new
                // registrations and the failure paths all see them.
                expireDate = GenDateKey();
                appType = (int)AppType;

                if (File.Exists(licenseFilePath)) {
                    // Blank lines are skipped, which is why the newline prepended on each append
                    // does not count as a client.
                    var lineList = File.ReadAllLines(licenseFilePath).Where(x => !string.IsNullOrWhiteSpace(x));
                    foreach (var line in lineList) {
                        string convertStr = JalvatiaAutorization.ConvertGenKey2String(line);
                        // MACs match by exact string. A line that decodes to fewer than three
                        // fields throws here, and the catch turns the whole request into the
                        // server-error result.
                        var tmpClientMac = convertStr.Split('/')[2];
                        if (clientMac.Equals(tmpClientMac)) {
                            var serverSideExpireDate = convertStr.Split('/')[0];

                            // A known MAC is answered from its stored record and never
                            // re-registered, even if the current AppType or expiry policy differs.
                            if (IsValidDate(serverSideExpireDate)) {
                                resultMsg = "Already";
                                expireDate = serverSideExpireDate;
                                appType = Convert.ToInt32(convertStr.Split('/')[1]);
                                return true;
                            } else {
                                resultMsg = "Expired Date";
                                return false;
                            }
                        }
                    }

                    // Counts non-blank lines, so with the default limit of 10 the eleventh
                    // distinct MAC is refused with a capacity message.
                    if (lineList.Count() < LimitClientCount) {
                        if (IsValidDate(expireDate)) {
                            string tmpStr = Environment.NewLine + JalvatiaAutorization.CreateBase64GenKey(expireDate, appType, clientMac);
                            File.AppendAllText(licenseFilePath, tmpStr);
                            resultMsg = "Confirm";
                            JalvatiaAutorization.resultDate = expireDate;
                            JalvatiaAutorization.AppType = (APPLICATION_TYPE)appType;
                            return true;
                        } else {
                            // Reached when GenDateKey gives a date already past, e.g. a SELECT
                            // date before today.
                            resultMsg = "등록 가능한 날짜가 아닙니다.";
                            return false;
                        }
                    } else {
                        resultMsg = "등록 가능한 Client 개수를 초과하였습니다.";
                        return false;
                    }
                } else {
                    // With no license file yet, the file is created and the first key is written
                    // without a leading newline.
                    if (!Directory.Exists(currentPath)) {
                        Directory.CreateDirectory(currentPath);
                    }
                    if (!File.Exists(licenseFilePath)) {
                        File.Create(licenseFilePath).Close();
                    }

                    if (IsValidDate(expireDate)) {
                        string tmpStr = JalvatiaAutorization.CreateBase64GenKey(expireDate, appType, clientMac);
                        File.AppendAllText(licenseFilePath, tmpStr);
                        resultMsg = "Confirm";
                        JalvatiaAutorization.resultDate = expireDate;
                        JalvatiaAutorization.AppType = (APPLICATION_TYPE)appType;
                        return true;
                    } else {
                        resultMsg = "등록 가능한 날짜가 아닙니다.";
                        return false;
                    }
                }
            } catch {
                expireDate = string.Empty;
                appType = -1;
                resultMsg = "서버 인증 오류";
                return false;
            }
        }

        /// <summary>
        /// MONTH and YEAR add to today through AddMonths and AddYears, which clamp to the target
        /// month's last day. UNLIMITED uses DateTime.MaxValue's date. SELECT parses ExpireDate with
        /// the current culture and throws on null or unreadable text, which ends IsValidClient in
        /// its catch.
        /// </summary>
        private static string GenDateKey() {
            string retDate = string.Empty;

            if (ExpireDateType == EXPIRE_DATE.MONTH) {
                var tmpDate = DateTime.Now;
                tmpDate = tmpDate.AddMonths(1);
                retDate = tmpDate.ToString("yyyyMMdd");
            } else if (ExpireDateType == EXPIRE_DATE.YEAR) {
                var tmpDate = DateTime.Now;
                tmpDate = tmpDate.AddYears(1);
                retDate = tmpDate.ToString("yyyyMMdd");
            } else if (ExpireDateType == EXPIRE_DATE.UNLIMITED) {
                var tmpDate = DateTime.MaxValue;
                retDate = tmpDate.ToString("yyyyMMdd");
            } else if (ExpireDateType == EXPIRE_DATE.SELECT) {
                var tmpDate = DateTime.Parse(ExpireDate);
                retDate = tmpDate.ToString("yyyyMMdd");
            }

            return retDate;
        }

        public static void ChangeAppType(int appType) {
        }
    }
}
