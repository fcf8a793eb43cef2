namespace PrireLin.Net.Sockets
{
    /// <summary>
    /// A message body writer: numbers pushed most significant byte first, strings as UTF-8 with a
    /// 16-bit byte count.
    /// </summary>
    public interface IMsgOutPutByteArray
    {
        void PushByte(byte by);
        void PushSByte(sbyte by);
        void PushUShort(ushort Num);
        void PushShort(short Num);
        void PushUInt(uint Num);
        void PushInt(int Num);
        void PushULong(ulong value);
        void PushLong(long Num);
        void PushUTF(string value);
        int length { get; }
        byte[] ToByteArray();
    }
}
