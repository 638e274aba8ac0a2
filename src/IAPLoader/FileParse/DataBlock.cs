using System.Collections.Generic;

namespace IAPLoader.FileParse
{
    /// <summary>
    /// A run of contiguous bytes that starts at Address.
    /// </summary>
    public class DataBlock
    {
        private readonly List<byte> _data = new List<byte>();

        public uint Address { get; set; }

        public int DataSize
        {
            get { return _data.Count; }
        }

        public byte[] Data
        {
            get { return _data.ToArray(); }
        }

        public void Add(byte[] data)
        {
            _data.AddRange(data);
        }
    }
}
