using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace IAPLoader.FileParse.HEX
{
    /// <summary>
    /// Parses an Intel HEX file into records and then into contiguous data blocks. The reader only
    /// reads forward, so Read consumes the file once; a second call finds no records.
    /// </summary>
    public class HexFile : IDisposable
    {
        #region Class Variables

        protected IList<DataBlock> _dataBlocks;

        protected TextReader _reader;

        protected string _filePath;

        #endregion

        #region Class Accessors/Mutators

        public string FilePath
        {
            get { return _filePath; }
        }

        public int BlockCount
        {
            get { return _dataBlocks.Count; }
        }

        public IList<DataBlock> DataBlocks
        {
            get { return _dataBlocks; }
        }
        #endregion

        #region Constructors/Destructors

        /// <summary>
        /// Constructor - This constructor initializes
        /// the member variables of the class
        /// </summary>
        public HexFile(string filePath)
        {
            // The file is opened here, not in Read, and stays open until Dispose is called.
            _reader = new StreamReader(filePath);

            _dataBlocks = new List<DataBlock>();

            _records = new List<HexRecord>();

            _filePath = filePath;
        }

        #endregion

        #region Private methods


        /// <summary>
        /// The pattern is not anchored, so the first ':' followed by hex digits is taken from
        /// anywhere in the line and any trailing text is dropped; e.g. ":0400000001020304 x" yields
        /// ":0400000001020304".
        /// </summary>
        private readonly Regex RECORD_REGEX = new Regex(@":[a-fA-F0-9]+");


        /// <summary>
        /// The Match method finds a match for the
        /// passed string.
        /// </summary>
        /// <param name="line">Line, string, to match</param>
        /// <param name="match">Match object</param>
        /// <returns>True if string matches</returns>
        private bool MatchRecord(string line, out Match match)
        {
            if (line != null)
            {
                match = RECORD_REGEX.Match(line);
                return (match.Success);
            }
            else
            {
                match = RECORD_REGEX.Match(line);
                return false;
            }
        }
        #endregion
        protected List<HexRecord> _records = null;

        /// <summary>
        /// The NextRecord method obtains the next
        /// hex record from the file.
        /// </summary>
        /// <param name="record">Hex record</param>
        /// <returns>Cpt results</returns>
        private CptResult NextRecord(out HexRecord record)
        {
            // Unlike GetAllRecords, the record is not parsed here, and record stays null when no
            // further line matches.
            CptResult result = new CptResult();
            string recordSrc = string.Empty;
            record = null;

            try
            {
                while ((recordSrc = _reader.ReadLine()) != null)
                {
                    if (recordSrc.Trim() == string.Empty) continue;
                    if (MatchRecord(recordSrc.Trim(), out Match mch))
                    {
                        record = new HexRecord(mch.ToString());
                        if (record != null)
                            break;
                    }
                }

            }
            catch (Exception exception)
            {
                result = new CptResult(exception, "Exception obtaining next record");
            }

            return result;
        }


        /// <summary>
        /// The GetAllRecords method obtains all
        /// the records in the file and parses each
        /// indivudal record.
        /// </summary>
        /// <returns>CptResults object</returns>
        private CptResult GetAllRecords()
        {
            CptResult result = new CptResult();
            _records = new List<HexRecord>();

            HexRecord record = null;

            string recordSrc = string.Empty;

            try
            {
                while ((recordSrc = _reader.ReadLine()) != null)
                {
                    // Blank lines are skipped, and lines with no record match are ignored without
                    // an error.
                    if (recordSrc.Trim() == string.Empty) continue;
                    if (MatchRecord(recordSrc.Trim(), out Match mch))
                    {
                        record = new HexRecord(mch.ToString());

                        result = record.Parse();

                        // Stops at the first record that fails to parse. Records added before it
                        // stay in _records, and Read then skips building blocks.
                        if (result.ErrorOccurred) return result;

                        _records.Add(record);
                    }
                }

            }
            catch (Exception exception)
            {
                result = new CptResult(exception, "Exception occurred when obtaining records!");
            }

            return result;
        }


        /// <summary>
        /// The Read method reads in the Hex file.
        /// Each I8HEX record is read and stored in
        /// Data Block object. Each Data Block object
        /// is then added to the list maintained by the
        /// object. The number of blocks read can be
        /// obtained from the BlockCount object
        /// property.
        /// </summary>
        /// <returns>Cpt results</returns>
        public CptResult Read()
        {
            CptResult result = GetAllRecords();

            // Blocks are built only when every record parsed without error.
            if (!result.ErrorOccurred)
            {
                result = GetDataBlocks();
            }

            return result;
        }


        /// <summary>
        /// The GetDataBlocks method collects all the
        /// binary data that can fit in a single data block.
        /// A new data block is created when the following
        /// conditions are met:
        /// 1. There is a break in the data address (e.g.,
        /// address 0x0 then address 0x10)
        /// 2. an ESAR is detected
        /// 3. an ELAR is detected:
        ///     -- the new data block begins with
        ///     the ELAR address offset
        /// </summary>
        /// <returns>Cpt results</returns>
        private CptResult GetDataBlocks()
        {
            CptResult result = new CptResult();

            if (_records == null || _records.Count == 0)
            {
                return new CptResult(null, "No records! Please Get hex records first!");
            }

            // An open block (blockOpen) must be committed before another starts.
            // new_addr means the open block's address still lacks its first data record's offset.
            // blockrelease means EOF was seen, so any later records are ignored.
            bool blockOpen = false;
            bool blockrelease = false;
            bool new_addr = false;
            uint baseAddress = 0;

            DataBlock block = null;
            HexRecord record = null;

            try
            {
                for (int i = 0; i < _records.Count; i++)
                {
                    record = _records[i];

                    switch (record.Type)
                    {
                        case HexRecordType.DataRecord:
                            {
                                //we make sure the 'dark background' block already been created
                                if (block == null && i > 0)
                                {
                                    result = new CptResult(null, "Unexpected Hex Record Type");
                                    break;
                                }
                                else if (i == 0)//if this is the 1st entry
                                {
                                    // A file that starts with data and has no extended address
                                    // record gets base 0, so the block address becomes the first
                                    // record's offset.
                                    block = new DataBlock();
                                    block.Address = 0;
                                    blockOpen = true;
                                    new_addr = true;
                                }
                                else if (_records[i - 1].Type == HexRecordType.DataRecord)//if previous is also data record
                                {
                                    //if we need to add 'dark background' block
                                    if (record.Offset - _records[i - 1].Offset > _records[i - 1].Data.Length)
                                    {
                                        // The new block starts at the current base plus this
                                        // offset. For example, base 0x08000000 and offset 0x2000
                                        // give 0x08002000.
                                        uint newBlockOffset = baseAddress;
                                        newBlockOffset += record.Offset;

                                        if (blockOpen)
                                        {
                                            blockOpen = false;
                                            if (block.DataSize != 0)
                                                _dataBlocks.Add(block);

                                            block = null;
                                        }

                                        block = new DataBlock();
                                        block.Address = newBlockOffset;
                                        blockOpen = true;
                                        // The address is already final here, so the offset must
                                        // not be added again below.
                                        new_addr = false;
                                    }
                                }
                                //add the data 
                                block.Add(record.Data);

                                //if we need to update the address of the current 'dark background' block
                                if (blockOpen & new_addr)
                                {
                                    block.Address += record.Offset;
                                    new_addr = false;
                                }
                            }
                            break;

                        case HexRecordType.EndOfFileRecord:
                            {
                                // EOF commits the open block. A block holding no data is dropped
                                // rather than added.
                                if (blockOpen)
                                {
                                    blockOpen = false;
                                    if (block.DataSize != 0)
                                        _dataBlocks.Add(block);

                                    block = null;
                                }

                                // Blocks are committed only by a closing record, so if no EOF
                                // record is present, the last open block is never added.
                                blockrelease = true;
                            }
                            break;

                        case HexRecordType.ExtendedSegmentAddressRecord:
                        case HexRecordType.ExtendedLinearAddressRecord:

                            //Finish off the current data block and start a new one
                            if (blockOpen)
                            {
                                blockOpen = false;
                                if (block.DataSize != 0)
                                    _dataBlocks.Add(block);

                                block = null;
                            }

                            block = new DataBlock();

                            // If the address cannot be read, the new block stays closed and the
                            // error ends the loop below.
                            result = record.GetRecordAddress(out uint address);

                            if (!result.ErrorOccurred)
                            {
                                block.Address = address;
                                baseAddress = address;
                                blockOpen = true;
                                new_addr = true;
                            }

                            break;

                        case HexRecordType.StartLinearAddressRecord:
                            {
                                // A start address record closes the current block without opening
                                // another one.
                                if (blockOpen)
                                {
                                    blockOpen = false;
                                    if (block.DataSize != 0)
                                        _dataBlocks.Add(block);

                                    block = null;
                                }
                            }
                            break;

                        case HexRecordType.StartSegmentAddressRecord:
                            {
                                if (blockOpen)
                                {
                                    blockOpen = false;
                                    if (block.DataSize != 0)
                                        _dataBlocks.Add(block);

                                    block = null;
                                }
                            }
                            break;


                        default:
                            // Any other record type stops block building with this error.
                            result = new CptResult(null, "Invalid Hex Record Type");
                            break;
                    }

                    // Blocks already committed stay in _dataBlocks even when an error stops the
                    // loop.
                    if (result.ErrorOccurred || blockrelease)
                        break;
                }
            }
            catch (Exception exception)
            {
                // Exceptions are returned as a result instead of propagating to the caller.
                result = new CptResult(exception, "Exception in NextDataBlock");
            }

            return result;
        }


        /// <summary>
        /// The Add method allows a C# programmer to
        /// add a data block object to the list of data
        /// blocks.
        /// </summary>
        /// <param name="block">Data Block to add</param>
        /// <returns>Cpt results</returns>
        protected CptResult Add(DataBlock block)
        {
            CptResult result = new CptResult();

            try
            {
                // The block is appended as given, with no address or overlap check against
                // existing blocks.
                _dataBlocks.Add(block);
            }
            catch (Exception exception)
            {
                result = new CptResult(exception, "Exception - Unable to add data block to data file");
            }

            return result;
        }

        #region IDisposable methods

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Nulling the reader makes any further Dispose call do nothing.
            if (disposing && _reader != null)
            {
                _reader.Close();
                _reader = null;
            }
        }
        #endregion
    }
}
