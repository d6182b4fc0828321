using System.IO;
using System.IO.Compression;

/// <summary>
/// Writes a zip archive entry by entry; the framework's ZipArchive does the work.
/// </summary>
internal sealed class ZipWriter
{
    private Stream stream;
    private ZipArchive archive;
    private Stream entryStream;
    private CompressionLevel level = CompressionLevel.Optimal;

    public ZipWriter(Stream stream)
    {
        this.stream = stream;
        this.archive = new ZipArchive(stream, ZipArchiveMode.Create, true);
    }

    /// <summary>
    /// Level 0 stores the entries, any other level compresses them.
    /// </summary>
    public void SetLevel(int level)
    {
        this.level = level == 0 ? CompressionLevel.NoCompression : CompressionLevel.Optimal;
    }

    public void PutNextEntry(ArchiveEntry entry)
    {
        CloseEntry();
        ZipArchiveEntry archiveEntry = archive.CreateEntry(entry.FileName, level);
        archiveEntry.LastWriteTime = entry.LastModified;
        entryStream = archiveEntry.Open();
    }

    public void Write(byte[] buffer, int offset, int count)
    {
        entryStream.Write(buffer, offset, count);
    }

    /// <summary>
    /// Writes the archive's directory; the stream stays open until Close.
    /// </summary>
    public void Finish()
    {
        CloseEntry();
        archive.Dispose();
    }

    public void Close()
    {
        stream.Close();
    }

    private void CloseEntry()
    {
        if (entryStream != null)
        {
            entryStream.Close();
            entryStream = null;
        }
    }
}
