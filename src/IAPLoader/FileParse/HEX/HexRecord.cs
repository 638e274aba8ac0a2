using System;

namespace IAPLoader.FileParse.HEX
{
    /// <summary>
    /// One Intel HEX record: ':' then hex digits for the byte count, the 16-bit load offset, the
    /// record type, the data and the checksum.
    /// </summary>
    public class HexRecord
    {
        private readonly string _source;

        public HexRecordType Type { get; private set; }

        public uint Offset { get; private set; }

        public byte[] Data { get; private set; }

        public HexRecord(string source)
        {
            _source = source;
            Data = new byte[0];
        }

        /// <summary>
        /// Decodes the record. The type is kept as read, so an unknown type is left to the caller.
        /// </summary>
        public CptResult Parse()
        {
            string digits = _source.Substring(1);
            if (digits.Length < 10 || digits.Length % 2 != 0)
                return new CptResult(null, "Hex record too short or of odd length: " + _source);

            byte[] bytes = new byte[digits.Length / 2];
            byte sum = 0;
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(digits.Substring(i * 2, 2), 16);
                sum += bytes[i];
            }

            if (bytes[0] != bytes.Length - 5)
                return new CptResult(null, "Hex record byte count does not match its data: " + _source);

            // All bytes, the checksum included, add up to 0x00 in their low byte.
            if (sum != 0)
                return new CptResult(null, "Hex record checksum error: " + _source);

            Offset = (uint)((bytes[1] << 8) | bytes[2]);
            Type = (HexRecordType)bytes[3];
            Data = new byte[bytes[0]];
            Array.Copy(bytes, 4, Data, 0, Data.Length);

            return new CptResult();
        }

        /// <summary>
        /// The base address that an Extended Segment (segment * 16) or Extended Linear (upper 16
        /// bits) Address record sets.
        /// </summary>
        public CptResult GetRecordAddress(out uint address)
        {
            address = 0;
            if (Data.Length != 2)
                return new CptResult(null, "Address record must hold 2 data bytes: " + _source);

            uint value = (uint)((Data[0] << 8) | Data[1]);
            if (Type == HexRecordType.ExtendedSegmentAddressRecord)
                address = value * 16;
            else if (Type == HexRecordType.ExtendedLinearAddressRecord)
                address = value << 16;
            else
                return new CptResult(null, "Not an extended address record: " + _source);

            return new CptResult();
        }
    }
}
