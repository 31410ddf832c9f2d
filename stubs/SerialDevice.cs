// Stand-in for the CAN device that CANFD_Circle talks to over a serial line: a Modbus RTU slave
// with address 1 that keeps a nominal and a data bit rate, and takes firmware in 263-byte frames.
// It opens its end of a pseudo-terminal pair (made with socat) and computes every reply from the
// frame and its own state.
using System;
using System.Collections.Generic;
using System.IO;

namespace IxsaNor.Stubs
{
    class SerialDevice
    {
        readonly string portPath;
        readonly string imageFile;
        readonly uint[] rates = { 500000, 2000000 };
        readonly FirmwareImage image = new FirmwareImage();
        FileStream port;

        public SerialDevice(string portPath, string imageFile)
        {
            this.portPath = portPath;
            this.imageFile = imageFile;
        }

        public void Run()
        {
            port = new FileStream(portPath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            Console.WriteLine("serial device on " + portPath);
            List<byte> frame = new List<byte>();
            byte[] chunk = new byte[4096];
            while (true)
            {
                int n = port.Read(chunk, 0, chunk.Length);
                for (int i = 0; i < n; ++i)
                {
                    frame.Add(chunk[i]);
                }
                while (frame.Count > 0)
                {
                    int need = FrameLength(frame);
                    if (need < 0)
                    {
                        // Not a frame this device knows: drop a byte and look again.
                        frame.RemoveAt(0);
                        continue;
                    }
                    if (frame.Count < need)
                    {
                        break;
                    }
                    byte[] request = frame.GetRange(0, need).ToArray();
                    frame.RemoveRange(0, need);
                    byte[] reply = Answer(request);
                    if (reply != null)
                    {
                        port.Write(reply, 0, reply.Length);
                        port.Flush();
                    }
                }
            }
        }

        /// <summary>The length of the frame that starts the buffer, 0 while unknown, -1 if none.</summary>
        static int FrameLength(List<byte> frame)
        {
            if (frame[0] != 1)
            {
                return -1;
            }
            if (frame.Count < 2)
            {
                return 2;
            }
            switch (frame[1])
            {
                case 3:
                    return 8;
                case 16:
                    return frame.Count < 7 ? 7 : 9 + frame[6];
                case 0x41:
                    return 263;
                default:
                    return -1;
            }
        }

        byte[] Answer(byte[] request)
        {
            if (request[1] == 0x41)
            {
                return Firmware(request);
            }
            if (Crc(request, request.Length - 2) != (ushort)(request[request.Length - 2] | request[request.Length - 1] << 8))
            {
                return null;
            }
            int register = request[2] << 8 | request[3];
            int count = request[4] << 8 | request[5];
            if (register != 0 || (count != 2 && count != 4))
            {
                return null;
            }
            byte[] reply;
            if (request[1] == 3)
            {
                reply = new byte[5 + 2 * count];
                reply[2] = (byte)(2 * count);
                for (int i = 0; i < count / 2; ++i)
                {
                    PutUInt32(reply, 3 + 4 * i, rates[i]);
                }
            }
            else
            {
                for (int i = 0; i < count / 2; ++i)
                {
                    rates[i] = (uint)(request[7 + 4 * i] << 24 | request[8 + 4 * i] << 16 | request[9 + 4 * i] << 8 | request[10 + 4 * i]);
                }
                reply = new byte[8];
                Array.Copy(request, 2, reply, 2, 4);
            }
            reply[0] = 1;
            reply[1] = request[1];
            ushort crc = Crc(reply, reply.Length - 2);
            reply[reply.Length - 2] = (byte)crc;
            reply[reply.Length - 1] = (byte)(crc >> 8);
            return reply;
        }

        /// <summary>The Modbus RTU CRC-16 of the frame's first bytes, sent low byte first.</summary>
        static ushort Crc(byte[] frame, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; ++i)
            {
                crc ^= frame[i];
                for (int bit = 0; bit < 8; ++bit)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }

        byte[] Firmware(byte[] request)
        {
            uint sum = 0;
            for (int i = 0; i < 262; ++i)
            {
                sum += request[i];
            }
            if ((byte)sum != request[262])
            {
                return null;
            }
            uint block = (uint)(request[2] << 24 | request[3] << 16 | request[4] << 8 | request[5]);
            uint next = image.Take(block, request, 6, imageFile);
            byte[] reply = new byte[6];
            reply[0] = 1;
            reply[1] = 0x41;
            PutUInt32(reply, 2, next);
            return reply;
        }

        static void PutUInt32(byte[] buf, int at, uint value)
        {
            buf[at] = (byte)(value >> 24);
            buf[at + 1] = (byte)(value >> 16);
            buf[at + 2] = (byte)(value >> 8);
            buf[at + 3] = (byte)value;
        }
    }
}
