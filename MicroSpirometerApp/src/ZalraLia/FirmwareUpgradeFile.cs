using System;
using System.Linq;

namespace ZalraLia
{
    /// <summary>
    /// Holds a 256 KiB firmware image built from S1 and S2 records; bytes no record writes keep the
    /// 0xFF fill.
    /// </summary>
    class FirmwareUpgradeFile
    {
        public byte[] m_byteArray = new byte[0x040000];
        private UInt32 m_arrayPointer = 0;
        public UInt32 m_maxAddress = 0;

        /// <summary>
        /// Every byte starts as 0xFF so IsData can tell written bytes from untouched ones.
        /// </summary>
        public FirmwareUpgradeFile()
        {
            for (int i = 0; i < m_byteArray.Length; i++)
            {
                m_byteArray[i] = 0xff;
            } 
        }

        //**************************************************************************
        // gets a single line read from the S19 file and adds the contents to the
        // application's local buffer.
        //**************************************************************************
        public void AddLineToBuffer(string line)
        {
            int i = 0;
            // valid line is at least 'SXnnaaaac<CR>
            if (line.Length < 9 || line[i++] != 'S')
                return;

            // Only S1 (16-bit address) and S2 (24-bit address) data records are copied; headers,
            // counts and start records are skipped.
            switch (line[i++])
            {
                case '1': // only interested in 
                    ConvertShortAddress(line, i);
                    break;
                case '2': // and these records
                    ConvertLongAddress(line, i);
                    break;
                default:  // anything else is just ignored
                    break;
            }
        }

        //**************************************************************************
        // converts an S1 record (16-bit address) into the local buffer.
        //**************************************************************************
        private void ConvertShortAddress(string line, int iPtr)
        {   
            // The byte count covers address, data and checksum; subtracting 3 leaves the data
            // length for a 2-byte address plus 1 checksum byte.
            byte length = Convert.ToByte(line.Substring(iPtr, 2), 16);
            iPtr += 2;
            // A count below 4 is rejected before the subtraction, which would otherwise wrap the
            // byte length around to a large value.
            CheckRecordLength(length);
            length -= 3;
        
            UInt32 address = Convert.ToUInt32(line.Substring(iPtr, 4), 16);
            iPtr += 4;
            // The range is checked before any byte is written, so a rejected record leaves the
            // buffer unchanged.
            CheckRecordRange(address, length);
        
            m_arrayPointer = address;
            // address becomes one past the last data byte, e.g. 0x1000 with 16 bytes gives 0x1010.
            address += length;

            while (length-- > 0)
            {
                byte dataByte = Convert.ToByte(line.Substring(iPtr, 2), 16);
                iPtr += 2;
        
                m_byteArray[m_arrayPointer++] = dataByte;
            }
            // update maxAddress only if the record is NOT the S0890XXXXXXXXXXXXXXXXXXXX record
            if (address < 0x0003FFFC && address > m_maxAddress)
            {
                m_maxAddress = address;
            }      
        }

        private void ConvertLongAddress(string line, int iPtr)
        {
            byte length = Convert.ToByte(line.Substring(iPtr, 2), 16);
            iPtr += 2;
            CheckRecordLength(length);
            // Subtracting 4 leaves the data length for a 3-byte address plus 1 checksum byte.
            length -= 4;
        
            UInt32 address = Convert.ToUInt32(line.Substring(iPtr, 6), 16);
            iPtr += 6;
            CheckRecordRange(address, length);
        
            m_arrayPointer = address;
            address += length;
            if (address >= 0xffff)
            {
                Console.WriteLine("TEST");
            }

            while (length-- > 0)
            {
                byte dataByte = Convert.ToByte(line.Substring(iPtr, 2), 16);
                iPtr += 2;
                m_byteArray[m_arrayPointer++] = dataByte;
            }
            // update maxAddress only if the record is NOT the S0890XXXXXXXXXXXXXXXXXXXX record
            if (address < 0x0003FFFC && address > m_maxAddress)
            {
                m_maxAddress = address;
            }     
        }

        private static void CheckRecordLength(byte length)
        {
            if (length < 4)
                throw new FormatException("S-record byte count is too small.");
        }

        /// <summary>
        /// The sum is widened to 64 bits so a large address cannot overflow past the check.
        /// </summary>
        private void CheckRecordRange(UInt32 address, byte length)
        {
            if ((UInt64)address + length > (UInt64)m_byteArray.Length)
                throw new FormatException("S-record data lies outside the firmware image.");
        }

        //**************************************************************************
        // checks if the record in the buffer at index iPosition, for iLength
        // bytes is non-empty
        //**************************************************************************
        public bool IsData(int iPosition, int iLength)
        {
            bool fReturn = false;

            while (iLength-- > 0)
            {
                if (m_byteArray[iPosition + iLength] != 0xff)
                {
                    fReturn = true;
                    break;
                }
            }

            return fReturn;
        }
    }
}
