using System;
using System.IO;

/// <summary>
/// Collects bytes and writes them to the stream when the buffer is full and on Dispose, which
/// leaves the stream open.
/// </summary>
public sealed class BufferedStreamWriter : IDisposable
{
    private Stream stream;
    private byte[] buffer;
    private int count;

    public BufferedStreamWriter(Stream stream, int bufferSize)
    {
        this.stream = stream;
        this.buffer = new byte[bufferSize];
    }

    public void WriteByte(byte value)
    {
        if (count == buffer.Length)
        {
            Flush();
        }
        buffer[count++] = value;
    }

    private void Flush()
    {
        stream.Write(buffer, 0, count);
        count = 0;
    }

    public void Dispose()
    {
        Flush();
    }
}
