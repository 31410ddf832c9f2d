// The firmware a stand-in device receives in 256-byte blocks, kept in order; shared by the
// network devices and the serial device.
using System;
using System.IO;

namespace IxsaNor.Stubs
{
    class FirmwareImage
    {
        readonly MemoryStream image = new MemoryStream();

        /// <summary>
        /// Stores one block: block 0 starts a new image, a repeated block (a retry) is not stored
        /// twice, and the last block (0xFFFFFFFF) writes the whole image to file. Returns the
        /// number of blocks held after this one.
        /// </summary>
        public uint Take(uint block, byte[] data, int offset, string file)
        {
            if (block == 0)
            {
                image.SetLength(0);
            }
            if (block == 0xFFFFFFFF || block * 256 == image.Length)
            {
                image.Write(data, offset, 256);
            }
            uint count = (uint)(image.Length / 256);
            if (block == 0xFFFFFFFF)
            {
                File.WriteAllBytes(file, image.ToArray());
                Console.WriteLine("image written to " + file);
                image.SetLength(0);
            }
            return count;
        }
    }
}
