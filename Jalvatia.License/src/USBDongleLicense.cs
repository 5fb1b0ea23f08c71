/*
 * Checks for a USB dongle through the native mega.dll. The probe value is scaled before the native
 * call and the result scaled back, then compared as four uppercase hex digits with
 * DefConst.USB_UNIQUE_ID. A match sets JalvatiaAutorization.checkNum to 0; a missing DLL or native
 * error is caught and gives false.
 */
using System;
using System.Runtime.InteropServices;

namespace Jalvatia.License {
    public static class USBDongleLicense {
        [DllImport("mega.dll")]
        static extern private int lockinitusb(int op1);

        private static int Lock_Init_usb(int op1) {
            int Tick = 19;
            int Offset = 21;
            // With op1 of 8 the native call receives (8+21)*19 = 551, and its result r comes back
            // as r/19-21 using integer division.
            op1 = (op1 + Offset) * Tick;

            return lockinitusb(op1) / Tick - Offset;
        }

        public static bool LicenseCheck() {
            try {
                if (Lock_Init_usb(8).ToString("X4") == DefConst.USB_UNIQUE_ID) {
                    //Valid USB dongle
                    JalvatiaAutorization.checkNum = 0;
                    return true;
                }
                return false;
            } catch (Exception e) {
                Console.WriteLine(e.Message);
            }
            return false;
        }
    }
}
