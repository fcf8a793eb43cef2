/*
 * Reverses the byte order of an array, so big-endian bytes become little-endian and the reverse.
 */
namespace PrireLin.Net.Sockets
{
    public class EdianConvert
    {
        public EdianConvert()
        {
        }

        /// <summary>
        /// Returns a new reversed copy and leaves the input unchanged: {1,2,3} gives {3,2,1}.
        /// </summary>
        public static byte[] GetConvertEdian(byte[] data)
        {
            int size = data.Length;
            byte[] output = new byte[size];

            for (int i = 0; i < size; i++)
            {
                output[i] = data[size - i - 1];
            }

            return output;
        }

    }
}
