using System;
using System.IO;

/// <summary>
/// Reads a stream byte by byte; disposing it leaves the stream open.
/// </summary>
public sealed class ForwardReader : IDisposable
{
    private Stream stream;

    public ForwardReader(Stream stream)
    {
        this.stream = stream;
    }

    public int ReadByte()
    {
        return stream.ReadByte();
    }

    public void Dispose()
    {
    }
}
