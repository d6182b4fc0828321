/*
 * Wraps a stream to read and write integers least significant byte first, building wider values
 * from narrower ones. At the end, reads throw EndOfStreamException instead of returning -1.
 * Dispose closes the stream unless SetOwnsStream(false) was called.
 */
using System;
using System.IO;

/// <summary>
/// Reads and writes little-endian numbers on a stream; by default disposing it closes the stream.
/// </summary>
public sealed class LittleEndianStream : IDisposable
{
    private Stream stream;
    private bool ownsStream = true;

    public LittleEndianStream(Stream stream)
    {
        this.stream = stream;
    }

    public long Position
    {
        get { return stream.Position; }
    }

    public long Length
    {
        get { return stream.Length; }
    }

    public void SetOwnsStream(bool value)
    {
        ownsStream = value;
    }

    public long Seek(long offset, SeekOrigin origin)
    {
        return stream.Seek(offset, origin);
    }

    public int ReadByte()
    {
        int value = stream.ReadByte();
        if (value == -1)
        {
            throw new EndOfStreamException();
        }
        return value;
    }

    public int ReadShort()
    {
        // C# evaluates left to right, so the first byte read is the low one: bytes 0x34, 0x12 give
        // 0x1234.
        return ReadByte() | ReadByte() << 8;
    }

    public int ReadInt()
    {
        return ReadShort() | ReadShort() << 16;
    }

    public long ReadLong()
    {
        // The uint cast stops the low half from sign-extending: low 0xFFFFFFFF would otherwise
        // become -1 and set all upper 32 bits.
        return (uint)ReadInt() | (long)ReadInt() << 32;
    }

    public void WriteByte(byte value)
    {
        stream.WriteByte(value);
    }

    public void WriteShort(int value)
    {
        WriteByte((byte)value);
        WriteByte((byte)(value >> 8));
    }

    public void WriteInt(int value)
    {
        WriteShort(value);
        WriteShort(value >> 16);
    }

    public void WriteLong(long value)
    {
        WriteInt((int)value);
        WriteInt((int)(value >> 32));
    }

    public void Dispose()
    {
        if (ownsStream)
        {
            stream.Close();
        }
    }
}
