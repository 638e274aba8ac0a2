using System;
using System.IO;
using System.Linq;
using IAPLoader.FileParse;
using IAPLoader.FileParse.HEX;
using Xunit;

namespace Tests
{
    public class HexFileTests
    {
        // Writes records given as "type:offset:data" (or a whole ':' record as it stands) to a
        // temporary .hex file, adding the byte count and the checksum.
        private static string WriteHex(string records)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".hex");
            File.WriteAllLines(path, records.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(spec =>
            {
                if (spec.StartsWith(":")) return spec;
                string[] part = spec.Split(':');
                string body = (part[2].Length / 2).ToString("X2") + part[1] + part[0] + part[2];
                int sum = 0;
                for (int i = 0; i < body.Length; i += 2)
                    sum += Convert.ToByte(body.Substring(i, 2), 16);
                return ":" + body + ((-sum) & 0xFF).ToString("X2");
            }));
            return path;
        }

        // Reads the records through HexFile and gives the blocks as "address:bytes", or the error.
        private static string Blocks(string records)
        {
            string path = WriteHex(records);
            HexFile hexFile = new HexFile(path);
            try
            {
                CptResult result = hexFile.Read();
                if (result.ErrorOccurred) return "error: " + result.Message;
                return string.Join(" ", hexFile.DataBlocks.Select(b =>
                    b.Address.ToString("X8") + ":" + BitConverter.ToString(b.Data).Replace("-", "")));
            }
            finally
            {
                hexFile.Dispose();
                File.Delete(path);
            }
        }

        [Fact]
        public void Read_JoinsContiguousDataIntoOneBlock()
        {
            string path = WriteHex("04:0000:0800 00:0000:01020304 00:0004:0506 01:0000:");
            HexFile hexFile = new HexFile(path);

            CptResult result = hexFile.Read();
            hexFile.Dispose();
            File.Delete(path);

            Assert.False(result.ErrorOccurred);
            Assert.Equal(path, hexFile.FilePath);
            Assert.Equal(1, hexFile.BlockCount);
            Assert.Equal(0x08000000u, hexFile.DataBlocks[0].Address);
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6 }, hexFile.DataBlocks[0].Data);
        }

        [Theory]
        // a gap in the offsets starts a block, keeping the upper 16 bits of the address
        [InlineData("04:0000:0800 00:0000:0102 00:0010:03 01:0000:", "08000000:0102 08000010:03")]
        // an extended segment address is the segment times 16
        [InlineData("02:0000:1000 00:0004:01 01:0000:", "00010004:01")]
        // a second extended linear address closes the block and opens one at its address
        [InlineData("04:0000:0800 00:0000:01 04:0000:0801 00:0000:02 01:0000:", "08000000:01 08010000:02")]
        // a block with no data is dropped
        [InlineData("04:0000:0800 04:0000:0801 00:0000:02 01:0000:", "08010000:02")]
        // start address records close the block; without them and EOF it would be lost
        [InlineData("04:0000:0800 00:0000:01 05:0000:08000101", "08000000:01")]
        [InlineData("02:0000:1000 00:0000:01 03:0000:10000000", "00010000:01")]
        // nothing after EOF is read
        [InlineData("00:0000:01 01:0000: 00:0001:02", "00000000:01")]
        public void Read_SplitsBlocksByAddressRecordsAndGaps(string records, string expected)
        {
            Assert.Equal(expected, Blocks(records));
        }

        [Theory]
        [InlineData("04:0000:0800 :0400000001020304F5 01:0000:", "error: Hex record checksum error: :0400000001020304F5")]
        [InlineData("", "error: No records! Please Get hex records first!")]
        [InlineData("04:0000:0800 06:0000: 01:0000:", "error: Invalid Hex Record Type")]
        public void Read_ReportsBadFiles(string records, string expected)
        {
            Assert.Equal(expected, Blocks(records));
        }
    }
}
