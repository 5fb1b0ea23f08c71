// Stand-in for Mitsubishi's MX Component USB driver (ActProgType), a device library that is not
// available here. It reads from an in-memory device image whose words a counter advances every
// 100 ms (M0-M15 count up, D0-D9 step), so a USB collection sees values change. 0 = success.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ActProgTypeLib
{
    public class ActProgType
    {
        private static readonly string[] HexDevices = { "X", "Y", "B", "W", "SB", "SW" };
        private static readonly string[] BitDevices = { "X", "Y", "M", "L", "F", "B", "SB", "SM" };
        private static readonly Dictionary<string, ushort[]> Memory = new Dictionary<string, ushort[]>();
        private static readonly DateTime Start = DateTime.Now;
        private static long _ticks;
        private bool _open;

        public int ActCpuType { get; set; }
        public int ActProtocolType { get; set; }
        public int ActUnitType { get; set; }

        public int Open() { _open = true; return 0; }

        public int Close() { _open = false; return 0; }

        /// <summary>One 16-bit value per device name (a bit device gives the 16 bits from it).</summary>
        public unsafe int ReadDeviceRandom2(string devices, int count, out short first)
        {
            first = 0;
            if (!_open) return -1;
            string[] names = devices.Split('\n');
            fixed (short* p = &first)
            {
                for (int i = 0; i < count && i < names.Length; i++) p[i] = (short)Word(names[i]);
            }
            return 0;
        }

        /// <summary>`words` 16-bit values from the head device on.</summary>
        public unsafe int ReadDeviceBlock2(string head, int words, out short first)
        {
            first = 0;
            if (!_open) return -1;
            string letters; int number;
            Parse(head, out letters, out number);
            int step = Array.IndexOf(BitDevices, letters) >= 0 ? 16 : 1;
            fixed (short* p = &first)
            {
                for (int i = 0; i < words; i++) p[i] = (short)Word(letters, number + i * step);
            }
            return 0;
        }

        private static void Parse(string name, out string letters, out int number)
        {
            int i = 0;
            while (i < name.Length && char.IsLetter(name[i])) i++;
            letters = name.Substring(0, i).ToUpper();
            bool hex = Array.IndexOf(HexDevices, letters) >= 0;
            number = int.Parse(name.Substring(i), hex ? NumberStyles.HexNumber : NumberStyles.Integer);
        }

        /// <summary>A digit-specified bit device such as K4M0 gives the 16 bits from M0.</summary>
        private static ushort Word(string name)
        {
            string letters; int number;
            name = name.Trim();
            if (name.Length > 2 && name[0] == 'K' && char.IsDigit(name[1])) name = name.Substring(2);
            Parse(name, out letters, out number);
            return Word(letters, number);
        }

        private static ushort Word(string letters, int number)
        {
            lock (Memory)
            {
                Advance();
                if (Array.IndexOf(BitDevices, letters) < 0) return Area(letters)[number & 0xFFFF];
                ushort[] area = Area(letters);
                int value = 0;
                for (int b = 0; b < 16; b++)
                {
                    int n = number + b;
                    if ((area[(n / 16) & 0xFFFF] >> (n % 16) & 1) != 0) value |= 1 << b;
                }
                return (ushort)value;
            }
        }

        private static ushort[] Area(string letters)
        {
            ushort[] area;
            if (!Memory.TryGetValue(letters, out area))
            {
                area = new ushort[65536];
                Memory[letters] = area;
                if (letters == "SD") for (int i = 260; i < 308; i++) area[i] = 8192;
            }
            return area;
        }

        private static void Advance()
        {
            long now = (long)(DateTime.Now - Start).TotalMilliseconds / 100;
            for (; _ticks < now; _ticks++)
            {
                Area("M")[0]++;
                for (int i = 0; i < 10; i++) Area("D")[i] += (ushort)(i + 1);
            }
        }
    }
}
