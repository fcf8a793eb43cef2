/*
 * Turns message bodies into bytes and back, and splits a byte stream into frames. EncodeFrame and
 * ReadFrame deal with the 8-byte head. EncodeBody and DecodeBody walk the public instance fields
 * of a body type by reflection, recursing into lists and nested classes with WriteValue and
 * ReadValue, which must agree field by field. ReadCommands finds the command classes that give
 * each code its body type. Numbers are read with ReadNumber, which throws FormatException when the
 * data ends early.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using PrireLin.Net.Sockets;

namespace PrireLin.Net.Protocol
{
    /// <summary>
    /// The wire format, shared by SocketManager/ProtocolManager and the Server stand-in.
    /// A frame is a 32-bit length (of what follows it), a 32-bit code and the body. A body's public
    /// fields go in declaration order with MessageOutputByteArray's encodings (numbers most
    /// significant byte first, bool as a byte, float/double as their bits, strings as a 16-bit
    /// UTF-8 byte count and the bytes); an array or list is a 16-bit count and its items; a nested
    /// class goes inline (null as a blank one).
    /// </summary>
    public static class ProtocolCodec
    {
        /// <summary>
        /// The length int plus the code int.
        /// </summary>
        public const int HEAD_SIZE = 8;

        /// <summary>
        /// Code to body type of every [Cmd] command class of the assembly.
        /// </summary>
        public static List<Command> ReadCommands(Assembly assembly)
        {
            List<Command> commands = new List<Command>();
            foreach (Type t in assembly.GetTypes())
            {
                // The [Cmd] attribute must be declared on the class itself; a command that
                // inherits it from a base class is not found.
                if (!t.IsAbstract && typeof(Command).IsAssignableFrom(t) && t.IsDefined(typeof(CmdAttribute), false))
                {
                    // Passing true allows non-public parameterless constructors.
                    commands.Add((Command)Activator.CreateInstance(t, true));
                }
            }
            return commands;
        }

        public static byte[] EncodeFrame(int code, object body)
        {
            MessageOutputByteArray output = new MessageOutputByteArray();
            byte[] data = EncodeBody(body);
            // The length counts the code too: a 3-byte body gives length 7 and an 11-byte frame.
            output.PushInt(data.Length + 4);
            output.PushInt(code);
            byte[] head = output.ToByteArray();
            byte[] frame = new byte[head.Length + data.Length];
            Buffer.BlockCopy(head, 0, frame, 0, head.Length);
            Buffer.BlockCopy(data, 0, frame, head.Length, data.Length);
            return frame;
        }

        /// <summary>
        /// Takes one whole frame from the front of buffer[0..count): returns its size, or 0 while it
        /// is incomplete.
        /// </summary>
        public static int ReadFrame(byte[] buffer, int count, out int code, out byte[] body)
        {
            code = 0;
            body = null;
            if (count < HEAD_SIZE)
            {
                return 0;
            }
            int pos = 0;
            int length = ReadInt(buffer, ref pos);
            // Returns 0 both when the length field is below 4 and when the frame is not all in
            // yet. With length 7, the frame needs count of at least 11, and 11 is returned.
            if (length < 4 || count < length + 4)
            {
                return 0;
            }
            code = ReadInt(buffer, ref pos);
            body = new byte[length - 4];
            // The body starts right after the 8-byte head.
            Buffer.BlockCopy(buffer, HEAD_SIZE, body, 0, body.Length);
            return length + 4;
        }

        public static byte[] EncodeBody(object body)
        {
            MessageOutputByteArray output = new MessageOutputByteArray();
            if (body != null)
            {
                WriteObject(output, body);
            }
            // A null body, or one with no fields, encodes as an empty array.
            return output.length == 0 ? new byte[0] : output.ToByteArray();
        }

        public static object DecodeBody(Type type, byte[] data)
        {
            int pos = 0;
            // Bytes left over after the last field are ignored.
            return type == null ? null : ReadValue(type, data, ref pos);
        }

        private static IEnumerable<FieldInfo> Fields(Type type)
        {
            List<Type> chain = new List<Type>();
            // The chain runs from the most basic class down to the type itself, so base-class
            // fields come first on the wire.
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                chain.Insert(0, t);
            }
            // Within each class, fields are ordered by metadata token. Writer and reader both use
            // this method, so their order always matches.
            return chain.SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).OrderBy(f => f.MetadataToken));
        }

        private static Type ItemType(Type type)
        {
            if (type.IsArray)
            {
                return type.GetElementType();
            }
            // Only arrays and List<T> count as lists. Any other collection is treated as a nested
            // class.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return type.GetGenericArguments()[0];
            }
            return null;
        }

        private static void WriteObject(MessageOutputByteArray output, object value)
        {
            foreach (FieldInfo f in Fields(value.GetType()))
            {
                WriteValue(output, f.FieldType, f.GetValue(value));
            }
        }

        private static void WriteValue(MessageOutputByteArray output, Type type, object value)
        {
            if (type.IsEnum)
            {
                type = System.Enum.GetUnderlyingType(type);
                // An enum goes as its underlying number; a null enum value is written as 0.
                value = value == null ? Activator.CreateInstance(type) : Convert.ChangeType(value, type);
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean: output.PushByte((bool)value ? (byte)1 : (byte)0); return;
                case TypeCode.Byte: output.PushByte((byte)value); return;
                case TypeCode.SByte: output.PushSByte((sbyte)value); return;
                case TypeCode.Int16: output.PushShort((short)value); return;
                case TypeCode.UInt16: output.PushUShort((ushort)value); return;
                case TypeCode.Char: output.PushUShort((char)value); return;
                case TypeCode.Int32: output.PushInt((int)value); return;
                case TypeCode.UInt32: output.PushUInt((uint)value); return;
                case TypeCode.Int64: output.PushLong((long)value); return;
                case TypeCode.UInt64: output.PushULong((ulong)value); return;
                // Floats and doubles go as their raw bits, so the value is exact, NaN included.
                case TypeCode.Single: output.PushInt(BitConverter.SingleToInt32Bits((float)value)); return;
                case TypeCode.Double: output.PushLong(BitConverter.DoubleToInt64Bits((double)value)); return;
                // A null string is written as empty, so it decodes as "" rather than null.
                case TypeCode.String: output.PushUTF((string)value ?? string.Empty); return;
            }
            Type item = ItemType(type);
            if (item != null)
            {
                IList list = value as IList;
                // A null list is written as count 0, so it decodes as an empty list, not null.
                int count = list == null ? 0 : list.Count;
                output.PushUShort((ushort)count);
                for (int i = 0; i < count; i++)
                {
                    WriteValue(output, item, list[i]);
                }
                return;
            }
            // A null nested object is written as a new default instance, so it decodes as a blank
            // object, not null.
            WriteObject(output, value ?? Activator.CreateInstance(type));
        }

        private static object ReadValue(Type type, byte[] data, ref int pos)
        {
            if (type.IsEnum)
            {
                // Reads the underlying number, then turns it into the enum type.
                return System.Enum.ToObject(type, ReadValue(System.Enum.GetUnderlyingType(type), data, ref pos));
            }
            switch (Type.GetTypeCode(type))
            {
                // Any non-zero byte reads as true.
                case TypeCode.Boolean: return data[pos++] != 0;
                case TypeCode.Byte: return data[pos++];
                case TypeCode.SByte: return (sbyte)data[pos++];
                case TypeCode.Int16: return (short)ReadNumber(data, ref pos, 2);
                case TypeCode.UInt16: return (ushort)ReadNumber(data, ref pos, 2);
                case TypeCode.Char: return (char)ReadNumber(data, ref pos, 2);
                case TypeCode.Int32: return (int)ReadNumber(data, ref pos, 4);
                case TypeCode.UInt32: return (uint)ReadNumber(data, ref pos, 4);
                case TypeCode.Int64: return (long)ReadNumber(data, ref pos, 8);
                case TypeCode.UInt64: return ReadNumber(data, ref pos, 8);
                case TypeCode.Single: return BitConverter.Int32BitsToSingle((int)ReadNumber(data, ref pos, 4));
                case TypeCode.Double: return BitConverter.Int64BitsToDouble((long)ReadNumber(data, ref pos, 8));
                case TypeCode.String:
                    // The 16-bit count is in UTF-8 bytes, not characters.
                    int size = (ushort)ReadNumber(data, ref pos, 2);
                    CheckRange(data, pos, size);
                    string text = Encoding.UTF8.GetString(data, pos, size);
                    pos += size;
                    return text;
            }
            Type item = ItemType(type);
            if (item != null)
            {
                int count = (ushort)ReadNumber(data, ref pos, 2);
                // A List<T> comes from its parameterless constructor and is filled with Add; an
                // array is created at full size.
                IList list = type.IsArray ? Array.CreateInstance(item, count) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < count; i++)
                {
                    object v = ReadValue(item, data, ref pos);
                    if (type.IsArray) list[i] = v; else list.Add(v);
                }
                return list;
            }
            // Nested classes may have non-public parameterless constructors.
            object obj = Activator.CreateInstance(type, true);
            foreach (FieldInfo f in Fields(type))
            {
                f.SetValue(obj, ReadValue(f.FieldType, data, ref pos));
            }
            return obj;
        }

        private static int ReadInt(byte[] data, ref int pos)
        {
            return (int)ReadNumber(data, ref pos, 4);
        }

        private static ulong ReadNumber(byte[] data, ref int pos, int size)
        {
            CheckRange(data, pos, size);
            ulong v = 0;
            for (int i = 0; i < size; i++)
            {
                // Most significant byte first: 00 00 01 02 reads as 258.
                v = (v << 8) | data[pos++];
            }
            return v;
        }

        private static void CheckRange(byte[] data, int pos, int size)
        {
            if (pos + size > data.Length)
            {
                // ProtocolManager.Receive catches this and reports the message with result 1.
                throw new FormatException("message body ends early at byte " + pos);
            }
        }
    }
}
