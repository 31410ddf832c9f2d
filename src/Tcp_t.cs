/*
 * Groups three four-byte arrays that marshal inline, making one fixed twelve-byte unmanaged
 * struct.
 */
namespace IxsaNor
{
    using System.Runtime.InteropServices;

    public struct Tcp_t
    {
        /// <summary>
        /// ByValArray embeds exactly four bytes in place rather than a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] tcp_addr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] tcp_mask;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] tcp_gate;
    }
}
