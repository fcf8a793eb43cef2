/*
 * Builds an outgoing message as a sequence of big-endian encoded values. Each Push call encodes
 * its value into a small byte array and appends that array as one chunk to buffArray. The chunk
 * table grows as needed, and a running byte count is kept. ToByteArray joins the chunks in push
 * order into one array, stores it in content and returns that same array on later calls.
 * GetByteArray copies a range of bytes out of the chunks.
 */
using System.Text;

namespace PrireLin.Net.Sockets
{
    public class MessageOutputByteArray : IMsgOutPutByteArray
    {
        /// <summary>
        /// buffArrayLen is the capacity of the chunk table, position is the next free slot, and
        /// _length is the total number of bytes across all chunks.
        /// </summary>
        private int buffArrayLen;
        protected byte[][] buffArray;
        protected int position;

        protected int _length;
        private int _code;

        private byte[] content;

        public MessageOutputByteArray()
        {
            buffArray = new byte[32][];
            buffArrayLen = 32;
        }

        public void PushByte(byte by)
        {
            pushByteArray(new byte[] { by });
        }

        public void PushSByte(sbyte by)
        {
            PushByte((byte)by);
        }

        /// <summary>
        /// Writes the most significant byte first, so 0x1234 becomes {0x12, 0x34}. PushUInt and
        /// PushULong use the same order for 4 and 8 bytes.
        /// </summary>
        public void PushUShort(ushort Num)
        {
            byte[] arr = new byte[2];
            arr[1] = (byte)Num;
            arr[0] = (byte)(Num >> 8);
            pushByteArray(arr);
        }

        public void PushShort(short Num)
        {
            PushUShort((ushort)Num);
        }

        public void PushUInt(uint Num)
        {
            byte[] arr = new byte[4];
            arr[3] = (byte)Num;
            arr[2] = (byte)(Num >> 8);
            arr[1] = (byte)(Num >> 16);
            arr[0] = (byte)(Num >> 24);
            pushByteArray(arr);
        }

        public void PushInt(int Num)
        {
            PushUInt((uint)Num);
        }

        public void PushULong(ulong value)
        {
            byte[] arr = new byte[8];
            arr[7] = (byte)value;
            arr[6] = (byte)(value >> 8);
            arr[5] = (byte)(value >> 16);
            arr[4] = (byte)(value >> 24);
            arr[3] = (byte)(value >> 32);
            arr[2] = (byte)(value >> 40);
            arr[1] = (byte)(value >> 48);
            arr[0] = (byte)(value >> 56);
            pushByteArray(arr);
        }

        public void PushLong(long Num)
        {
            PushULong((ulong)Num);

        }

        /// <summary>
        /// Writes the UTF-8 byte count as a two-byte prefix, then the bytes themselves. "hé" gives
        /// a length of 3 and the bytes 00 03 68 C3 A9.
        /// </summary>
        public void PushUTF(string value)
        {
            byte[] arr = Encoding.UTF8.GetBytes(value);
            PushShort((short)arr.Length);
            pushByteArray(arr);
        }

        public int length
        {
            get
            {
                return _length;
            }
        }

        private void pushByteArray(byte[] arr)
        {
            extend();
            buffArray[position++] = arr;
            _length += arr.Length;
        }

        /// <summary>
        /// Doubles the capacity when the table is full and copies the existing chunk references.
        /// For example, the 33rd push grows the table from 32 slots to 64.
        /// </summary>
        private void extend()
        {
            if (position >= buffArrayLen)
            {
                byte[][] temp = new byte[buffArrayLen * 2][];

                for (int i = 0; i < buffArray.Length; i++)
                {
                    temp[i] = buffArray[i];
                }
                buffArrayLen = temp.Length;
                buffArray = temp;
            }
        }

        public byte[] ToByteArray()
        {
            // Once content has been built, it is returned as it is.
            if (null != content && content.Length != 0)
            {
                return content;
            }

            byte[] temp = new byte[_length];
            int index = 0;
            // Unused slots in the table are null and are skipped.
            foreach (byte[] buff in buffArray)
            {
                if (null == buff || 0 == buff.Length)
                {
                    continue;
                }
                foreach (byte b in buff)
                    temp[index++] = b;
            }

            content = temp;

            return temp;
        }

        public byte[] GetByteArray(int index, int Length)
        {
            // A range that reaches past _length returns an empty array. For example, with 10
            // bytes, index 8 with Length 3 fails.
            if ((index + Length) > _length)
            {
                return new byte[0];
            }
            byte[] temp = new byte[Length];
            int pos = -1;
            int index2 = 0;
            foreach (byte[] buff in buffArray)
            {
                if (null == buff || 0 == buff.Length)
                {
                    continue;
                }
                foreach (byte b in buff)
                {
                    // pos counts every byte across all chunks from zero, so only bytes with index
                    // <= pos < index + Length are copied.
                    if (++pos >= index && pos < index + Length)
                        temp[index2++] = b;
                }
            }

            return temp;
        }
    }
}
