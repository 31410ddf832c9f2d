// Stand-in for the network devices that FwUpdateTool and PN_CANOPEN talk to: two firmware
// devices of the PN_H750 series (code 8) and two CANopen gateways. It listens on UDP
// 0.0.0.0:10006 inside the lab's namespace and answers each request to the address and port it
// came from. Every reply is computed from the request and the device's own state.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace IxsaNor.Stubs
{
    class NetDevices
    {
        const int LISTEN_PORT = 10006;

        /// <summary>A device that takes firmware in 256-byte blocks.</summary>
        class FirmwareDevice
        {
            public byte[] Mac;
            public byte[] Ip;
            public string Name;
            public byte Series;
            public byte Model;
            public FirmwareImage Image = new FirmwareImage();
        }

        /// <summary>
        /// A CANopen gateway. Its configuration is kept as bytes in the layout of the saved
        /// configuration: gateway parameters, then the slave, PDO and SDO lists, each followed by
        /// its count.
        /// </summary>
        class Gateway
        {
            public byte[] Mac;
            public byte[] Ip;
            public string Name;
            public byte Version1;
            public byte Version2;
            public byte[] Config = new byte[CONFIG_SIZE];
        }

        const int GW_SIZE = 56;
        // Item size, capacity and items per reply of the slave, PDO and SDO lists (parts 2, 3, 4).
        static readonly int[] ITEM_SIZE = { 4, 40, 8 };
        static readonly int[] CAPACITY = { 20, 200, 100 };
        static readonly int[] PAGE = { 128, 12, 64 };
        static readonly int CONFIG_SIZE = GW_SIZE + 4 * 20 + 1 + 40 * 200 + 1 + 8 * 100 + 1;

        readonly string imageDir;
        readonly FirmwareDevice[] devices;
        readonly Gateway[] gateways;
        readonly Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

        public NetDevices(string imageDir, string cfgFile)
        {
            this.imageDir = imageDir;
            devices = new FirmwareDevice[]
            {
                new FirmwareDevice { Mac = new byte[] { 0x02, 0x66, 0, 0, 0, 0x01 }, Ip = new byte[] { 10, 66, 0, 11 }, Name = "PN_H750-A", Series = 8, Model = 1 },
                new FirmwareDevice { Mac = new byte[] { 0x02, 0x66, 0, 0, 0, 0x02 }, Ip = new byte[] { 10, 66, 0, 12 }, Name = "PN_H750-B", Series = 8, Model = 2 },
            };
            gateways = new Gateway[]
            {
                new Gateway { Mac = new byte[] { 0x02, 0x66, 0, 0, 1, 0x01 }, Ip = new byte[] { 10, 66, 0, 21 }, Name = "CANOPEN-GW-A", Version1 = 1, Version2 = 3 },
                new Gateway { Mac = new byte[] { 0x02, 0x66, 0, 0, 1, 0x02 }, Ip = new byte[] { 10, 66, 0, 22 }, Name = "CANOPEN-GW-B", Version1 = 2, Version2 = 0 },
            };
            if (cfgFile != null)
            {
                // Two length bytes, low first, then the configuration.
                byte[] file = File.ReadAllBytes(cfgFile);
                foreach (Gateway gateway in gateways)
                {
                    Array.Copy(file, 2, gateway.Config, 0, Math.Min(file.Length - 2, CONFIG_SIZE));
                }
            }
        }

        public void Run()
        {
            socket.Bind(new IPEndPoint(IPAddress.Any, LISTEN_PORT));
            Console.WriteLine("listening on UDP " + LISTEN_PORT);
            byte[] request = new byte[65536];
            while (true)
            {
                EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                int length = socket.ReceiveFrom(request, ref from);
                if (length < 15)
                {
                    continue;
                }
                if (request[11] == 0x0F && request[14] == 0x1C)
                {
                    AnswerGateways(request, length, from);
                }
                else
                {
                    AnswerFirmwareDevices(request, length, from);
                }
            }
        }

        void AnswerFirmwareDevices(byte[] request, int length, EndPoint from)
        {
            foreach (FirmwareDevice device in devices)
            {
                if (request[14] == 1 && request[11] == device.Series)
                {
                    byte[] reply = new byte[33];
                    reply[0] = 1;
                    PutIdentity(reply, 1, device.Mac, device.Ip, device.Name);
                    reply[31] = device.Series;
                    reply[32] = device.Model;
                    socket.SendTo(reply, from);
                }
                else if (request[14] == 7 && length >= 282 && SameMac(request, 15, device.Mac))
                {
                    uint block = (uint)(request[21] << 24 | request[22] << 16 | request[23] << 8 | request[24]);
                    device.Image.Take(block, request, 26, Path.Combine(imageDir, BitConverter.ToString(device.Mac).Replace("-", "") + ".bin"));
                    byte[] reply = new byte[11];
                    reply[0] = 7;
                    Array.Copy(device.Mac, 0, reply, 1, 6);
                    Array.Copy(request, 21, reply, 7, 4);
                    socket.SendTo(reply, from);
                }
            }
        }

        void AnswerGateways(byte[] request, int length, EndPoint from)
        {
            foreach (Gateway gateway in gateways)
            {
                byte command = request[15];
                if (command == 1)
                {
                    byte[] reply = new byte[34];
                    reply[1] = 0x01;
                    PutIdentity(reply, 2, gateway.Mac, gateway.Ip, gateway.Name);
                    reply[32] = gateway.Version1;
                    reply[33] = gateway.Version2;
                    socket.SendTo(reply, from);
                }
                else if ((command == 2 || command == 3) && length >= 24 && SameMac(request, 16, gateway.Mac))
                {
                    byte[] reply = command == 2 ? Read(gateway, request[22], request[23]) : Write(gateway, request, length);
                    if (reply != null)
                    {
                        // Bytes 0..7 echo the request's 14..21: marker, command and MAC.
                        Array.Copy(request, 14, reply, 0, 8);
                        socket.SendTo(reply, from);
                    }
                }
            }
        }

        static int ListOffset(int list)
        {
            int offset = GW_SIZE;
            for (int i = 0; i < list; ++i)
            {
                offset += ITEM_SIZE[i] * CAPACITY[i] + 1;
            }
            return offset;
        }

        byte[] Read(Gateway gateway, byte part, byte first)
        {
            if (part == 1)
            {
                byte[] reply = new byte[12 + GW_SIZE];
                reply[8] = part;
                reply[10] = 1;
                reply[11] = 0xFF;
                Array.Copy(gateway.Config, 0, reply, 12, GW_SIZE);
                return reply;
            }
            if (part < 2 || part > 4)
            {
                return null;
            }
            int list = part - 2;
            int offset = ListOffset(list);
            int total = Math.Min((int)gateway.Config[offset + ITEM_SIZE[list] * CAPACITY[list]], CAPACITY[list]);
            int count = Math.Max(0, Math.Min(PAGE[list], total - first));
            byte[] page = new byte[12 + count * ITEM_SIZE[list]];
            page[8] = part;
            page[9] = first;
            page[10] = (byte)count;
            page[11] = (byte)(first + count >= total ? 0xFF : 0x01);
            Array.Copy(gateway.Config, offset + first * ITEM_SIZE[list], page, 12, count * ITEM_SIZE[list]);
            return page;
        }

        byte[] Write(Gateway gateway, byte[] request, int length)
        {
            byte part = request[22];
            byte first = request[23];
            if (part == 1)
            {
                Array.Copy(request, 24, gateway.Config, 0, Math.Min(GW_SIZE, length - 24));
            }
            else if (part >= 2 && part <= 4)
            {
                int list = part - 2;
                int offset = ListOffset(list);
                int count = Math.Min(request[24], CAPACITY[list] - first);
                Array.Copy(request, 28, gateway.Config, offset + first * ITEM_SIZE[list], Math.Max(0, count) * ITEM_SIZE[list]);
                if (request[25] == 0xFF)
                {
                    gateway.Config[offset + ITEM_SIZE[list] * CAPACITY[list]] = (byte)(first + count);
                }
            }
            else
            {
                return null;
            }
            byte[] reply = new byte[12];
            reply[8] = part;
            reply[9] = first;
            reply[10] = part == 1 ? (byte)1 : request[24];
            reply[11] = 0xFF;
            return reply;
        }

        /// <summary>A search reply's MAC, IPv4 address and name (UTF-8, NUL-padded to 20 bytes) from at.</summary>
        static void PutIdentity(byte[] reply, int at, byte[] mac, byte[] ip, string name)
        {
            Array.Copy(mac, 0, reply, at, 6);
            Array.Copy(ip, 0, reply, at + 6, 4);
            byte[] text = Encoding.UTF8.GetBytes(name);
            Array.Copy(text, 0, reply, at + 10, Math.Min(text.Length, 20));
        }

        static bool SameMac(byte[] request, int at, byte[] mac)
        {
            for (int i = 0; i < 6; ++i)
            {
                if (request[at + i] != mac[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
