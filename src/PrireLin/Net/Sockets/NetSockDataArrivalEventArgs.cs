/*
 * Holds a received byte buffer together with a size value that is stored as passed, separate from
 * Data.Length.
 */
namespace PrireLin.Net.Sockets
{
    public class NetSockDataArrivalEventArgs
    {
        public byte[] Data;
        public int size;
        public NetSockDataArrivalEventArgs(byte[] data, int size)
        {
            Data = data;
            this.size = size;
        }
    }
}
