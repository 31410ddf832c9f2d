using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace IxsaNor
{
    /// <summary>
    /// Helpers shared by the forms: hex parsing, waiting, the Modbus CRC and struct marshalling.
    /// </summary>
    public static class MyTool
    {
        /// <summary>
        /// Hex text such as "0F" or "20000110" to its value. Text that is not hex throws.
        /// </summary>
        public static UInt32 HexStringToUint(string str)
        {
            return Convert.ToUInt32(str, 16);
        }

        public static void delay_ms(int ms)
        {
            Thread.Sleep(ms);
        }

        /// <summary>
        /// Modbus RTU CRC-16 of buf[0..len-1]. The byte sent first on the line is returned in the
        /// high byte, so 01 03 00 00 00 02 gives 0xC40B.
        /// </summary>
        public static ushort modbusCrc(int len, byte[] buf)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < len; ++i)
            {
                crc ^= buf[i];
                for (int bit = 0; bit < 8; ++bit)
                {
                    if ((crc & 1) != 0)
                    {
                        crc = (ushort)((crc >> 1) ^ 0xA001);
                    }
                    else
                    {
                        crc >>= 1;
                    }
                }
            }
            return (ushort)((crc << 8) | (crc >> 8));
        }

        public static object byteArrayToStruct(byte[] bytes, int offset, Type type)
        {
            int size = Marshal.SizeOf(type);
            IntPtr ptr = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.Copy(bytes, offset, ptr, size);
                return Marshal.PtrToStructure(ptr, type);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
        }

        public static byte[] structToByteArray(object structure)
        {
            int size = Marshal.SizeOf(structure);
            byte[] bytes = new byte[size];
            IntPtr ptr = Marshal.AllocHGlobal(size);
            try
            {
                // Zeroed first, so an array field left null marshals as zeros.
                Marshal.Copy(bytes, 0, ptr, size);
                Marshal.StructureToPtr(structure, ptr, false);
                Marshal.Copy(ptr, bytes, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            return bytes;
        }
    }
}
