/*
 * Declares the contracts for creating archive entries, renaming their paths, writing byte blocks
 * and supplying or wrapping streams. It also declares the delegate signatures for selection,
 * change and removal events over directory and registry items.
 */
using System.IO;
using Peltaro.Deliverables.ThinAppHelper.DataContainer;

public interface IEntryFactory
{
    ArchiveEntry AddEntry(string name);
    ArchiveEntry AddEntry(string name, bool useDefaults);
    ArchiveEntry AddDirectory(string name);
    ArchiveEntry AddDirectory(string name, bool useDefaults);
    INameTransform GetNameTransform();
    void SetNameTransform(INameTransform nameTransform);
}

/// <summary>
/// Members carry explicit numeric codes, so any value stored or compared as a number must use these
/// codes, not the declaration order.
/// </summary>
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

/// <summary>
/// The handler receives the ProcessRunnerForm the message is meant for, along with the text.
/// </summary>
public delegate void LogMessageHandler(ProcessRunnerForm sink, string message);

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

public delegate void ItemSelectedHandler(object sender, DirectoryDetails e);

public delegate void ItemUpdatedHandler(object sender, RegistryKeyItem e);

public delegate void ItemRemovedHandler(object sender, RegistryValue e);

public delegate void ItemAddedHandler(object sender, DirectoryDetails e);

public delegate void ValueChangedHandler(object sender, RegistryValue e);

public delegate void ValueRemovedHandler(object sender, RegistryValue e);

public interface IFileMatcher
{
    bool Matches(string path);
}

/// <summary>
/// Files and directories are renamed through separate methods, so an implementation may treat the
/// two kinds of path differently.
/// </summary>
public interface INameTransform
{
    string TransformFile(string text);
    string TransformDirectory(string text);
}

