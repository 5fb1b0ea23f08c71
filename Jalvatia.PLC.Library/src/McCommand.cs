using System;
using System.Collections.Generic;

namespace Jalvatia.PLC.Library
{
    /// <summary>
    /// Builds MC protocol request frames and checks their replies. 3E binary frame, fields low
    /// byte first:
    /// subheader 50 00 | network 00 | PC FF | I/O FF 03 | station 00 | length (monitor timer to
    /// end) | monitor timer 10 00 | command | subcommand | data.
    /// A reply is D0 00 | network | PC | I/O | station | length | end code | data.
    /// </summary>
    public class McCommand
    {
        private const int MonitoringTimer = 0x0010;

        public McFrame Frame { get; private set; }

        public McCommand(McFrame frame)
        {
            Frame = frame;
        }

        public byte[] SetCommandMC3E(uint mainCommand, uint subCommand, byte[] data)
        {
            if (data == null) data = new byte[0];
            int length = 6 + data.Length;

            List<byte> frame = new List<byte>(15 + data.Length)
            {
                0x50, 0x00,         // subheader
                0x00,               // network no.
                0xFF,               // PC no.
                0xFF, 0x03,         // request destination module I/O no.
                0x00,               // request destination module station no.
                (byte)length, (byte)(length >> 8),
                (byte)MonitoringTimer, (byte)(MonitoringTimer >> 8),
                (byte)mainCommand, (byte)(mainCommand >> 8),
                (byte)subCommand, (byte)(subCommand >> 8)
            };
            frame.AddRange(data);
            return frame.ToArray();
        }

        /// <summary>
        /// True when a reply with end code 0 does not hold as many bytes as its length field says,
        /// i.e. it arrived cut short or with extra bytes; the request is then sent again. A reply
        /// with an error end code is not incorrect: the caller reads the code.
        /// </summary>
        public bool IsIncorrectResponse(byte[] response, int minLength = 11)
        {
            int declaredLength = BitConverter.ToUInt16(response, minLength - 4);
            int endCode = BitConverter.ToUInt16(response, minLength - 2);

            return endCode == 0 && (declaredLength - 2) != (response.Length - minLength);
        }
    }
}
