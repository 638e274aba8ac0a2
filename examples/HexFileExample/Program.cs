/*
 * Reads the .hex file named by the single argument with HexFile and prints its blocks, exiting 2
 * on bad usage, 1 when Read reports an error, and 0 otherwise.
 */
using System;
using IAPLoader.FileParse;
using IAPLoader.FileParse.HEX;

namespace HexFileExample
{
    // Plays the loader's part: reads the .hex file named by the argument and prints its blocks.
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: HexFileExample file.hex");
                return 2;
            }

            HexFile hexFile = new HexFile(args[0]);
            // Dispose runs on every exit path, including the error return and any exception thrown
            // by Read.
            try
            {
                CptResult result = hexFile.Read();
                if (result.ErrorOccurred)
                {
                    Console.WriteLine(result.Message);
                    return 1;
                }

                Console.WriteLine("{0}: {1} block(s)", hexFile.FilePath, hexFile.BlockCount);
                foreach (DataBlock block in hexFile.DataBlocks)
                {
                    // X8 pads the address to eight hex digits, and replacing BitConverter's
                    // hyphens prints the bytes as "0A FF".
                    Console.WriteLine("0x{0:X8} {1} bytes: {2}", block.Address, block.DataSize,
                        BitConverter.ToString(block.Data).Replace("-", " "));
                }
                return 0;
            }
            finally
            {
                hexFile.Dispose();
            }
        }
    }
}
