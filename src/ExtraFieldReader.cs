/// <summary>
/// Reads the blocks of a zip entry's extra data: each is a tag (u16), a length (u16) and that many
/// bytes, little-endian.
/// </summary>
internal sealed class ExtraFieldReader
{
    private byte[] data;
    private int blockStart;
    private int blockLength;
    private int position;

    public ExtraFieldReader(byte[] data)
    {
        this.data = data ?? new byte[0];
    }

    // Finds the block of the tag and reads from its start; true when found.
    public bool Find(int tag)
    {
        int index = 0;
        while (index + 4 <= data.Length)
        {
            int length = data[index + 2] | data[index + 3] << 8;
            if ((data[index] | data[index + 1] << 8) == tag)
            {
                blockStart = position = index + 4;
                blockLength = length;
                return true;
            }
            index += 4 + length;
        }
        return false;
    }

    // The found block's length.
    public int GetLength()
    {
        return blockLength;
    }

    // The bytes of the found block still unread.
    public int GetUnreadCount()
    {
        return blockStart + blockLength - position;
    }

    // Skips count bytes.
    public void Skip(int count)
    {
        position += count;
    }

    // Reads an Int32.
    public int ReadInt()
    {
        return (int)Read(4);
    }

    // Reads a UInt16.
    public int ReadShort()
    {
        return (int)Read(2);
    }

    // Reads a byte.
    public int ReadByte()
    {
        return (int)Read(1);
    }

    // Reads an Int64.
    public long ReadLong()
    {
        return Read(8);
    }

    private long Read(int count)
    {
        long value = 0;
        for (int i = 0; i < count; i++)
        {
            value |= (long)data[position + i] << (8 * i);
        }
        position += count;
        return value;
    }
}
