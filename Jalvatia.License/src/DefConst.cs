/*
 * Constants shared by the license checks: file names looked up in the working directory, the
 * dongle identifier, key-encryption inputs and the exact activation-key length.
 */
namespace Jalvatia.License {
    public struct DefConst {
        public const string USB_UNIQUE_ID = "8704";
        public const string LG_FOLDER_NAME = "Carlo";
        public const string PROGRAM_FOLDER_NAME = "FENDAZA";
        public const string LICENSE_NAME = "fendaza_license.lic";
        public const string CRYPTO_PW = "<crypto-password>";
        public const string CRYPTO_VECTOR = "<crypto-vector>";
        /// <summary>
        /// Base64 length of one encrypted key record.
        /// </summary>
        public const int KEY_MAX_LENGTH = 44;
        public const string SERVER_CONFIG = "fendaza_server_info.config";
        public const string SERVER_LICENSE_NAME = "fendaza_server_license.lic";
        public const string SERVER_FOLDER_NAME = "Carlo";
    }
}
