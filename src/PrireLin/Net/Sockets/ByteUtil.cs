/*
 * Formats a slice of a byte array as a text hex dump for debugging: an optional description line,
 * then one line per 16 bytes showing two-digit lowercase hex values followed by a column of
 * printable characters.
 */
using System;

/*************************************************************
 * file: ByteUtil.cs
 * class: ByteUtil
 * 
 * Static helper for printing a byte array as a hex dump
 * for debugging.
 * **********************************************************/


namespace PrireLin.Net.Sockets
{
    class ByteUtil
    {

        public ByteUtil()
        {
            
        }

        /// <summary>
        /// Walks dump from start for count bytes in rows of 16. A row that runs past the end is
        /// padded with spaces, so the character column stays aligned.
        /// </summary>
        public static String ToHexDump(string description, byte[] dump, int start, int count)
        {
            string info = string.Empty;
            if (description != null)
            {
                info += description;
                info += "\n";
            }
            for (int i = start, n = (start + count); i < n; i += 16)
            {
                string output = string.Empty;
                string values = string.Empty;
 
                for (int j = 0; j < 16; j++)
                {
                    // For example, with start 0 and count 20, the second row (i = 16) prints 4
                    // bytes, then fills 12 empty slots with three spaces each.
                    if ((j + i) < n)
                    {                       
                        long value = dump[j + i];
                        // Convert.ToString in base 16 adds no leading zero, so values below 16 get
                        // one: 10 becomes "0a".
                        if (value < 16)
                        {
                            values = values + "0" + Convert.ToString(value, 16) + " ";
                        }
                        else
                        {
                            values = values + Convert.ToString(value, 16) + " ";
                        }

                        // Bytes 32 to 127 are shown as characters; every other byte is shown as a
                        // dot.
                        if (value >= 32 && value <= 127)
                        {
                            output = output + (char)value;
                        }
                        else
                        {
                            output = output + ".";
                        }
                    }
                    else
                    {
                        values += "   ";
                        output = output + " ";
                    }
                }
                // Two spaces separate the hex column from the character column.
                values += "  ";
                values += output;
                values += '\n';
                info += values;
            }
            return info;
        }
    }
}
