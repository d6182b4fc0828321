using System.IO;

public interface IArchive
{
    ArchiveEntry AddEntry(string name);
    ArchiveEntry AddEntry(string name, bool useDefaults);
    ArchiveEntry AddDirectory(string name);
    ArchiveEntry AddDirectory(string name, bool useDefaults);
    IStringCipher GetCipher();
    void SetCipher(IStringCipher cipher);
}

public enum CompressionMethod
{
    Stored = 0,
    Deflated = 8,
    Deflate64 = 9,
    BZip2 = 11,
    WinZipAES = 99
}

public interface IBlockWriter
{
    void WriteBlock(byte[] buffer, int offset, int count);
}

internal interface IWriterFactory
{
    IBlockWriter CreateWriter(short tag, byte[] data, int offset, int count);
}

public delegate void LogMessageHandler(StatusSink sink, string message);

public interface IDataSink
{
    void WriteInt32(int value);
    void WriteBytes(byte[] data);
    void WriteBytes(byte[] data, int offset, int count);
}

public interface IStreamProvider
{
    Stream OpenStream();
}

public interface IStreamOpener
{
    Stream OpenEntryStream(ArchiveEntry entry, string name);
}

public interface IStreamTransform
{
    Stream GetOutputStream();
    Stream WrapStream(Stream stream);
    Stream ApplyStream(Stream stream);
}

public delegate void ItemSelectedHandler(object sender, DirectoryDetails2 e);

public delegate void ItemUpdatedHandler(object sender, KeyEventArgs2 e);

public delegate void ItemRemovedHandler(object sender, ValueEventArgs e);

public delegate void ItemAddedHandler(object sender, DirectoryDetails2 e);

public delegate void ValueChangedHandler(object sender, ValueDetails e);

public delegate void ValueRemovedHandler(object sender, ValueDetails e);

public interface IFileMatcher
{
    bool Matches(string path);
}

public interface IStringCipher
{
    string Encrypt(string text);
    string Decrypt(string text);
}

public delegate void ArchiveStatusHandler(ArchiveSource source, ArchiveOptions options, string message);
