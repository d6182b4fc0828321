/*
 * xUnit tests for the zip support types and helpers. Each test builds entries, extra-data blocks
 * or streams in memory or in a fresh folder and checks them field by field. Block encodes raw
 * blocks so ParseExtraData gets known bytes, and one test switches TZ to check that Unix times
 * count from UTC.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

/// <summary>
/// The zip entry parts, extra fields and stream helpers. ZipArchiver itself is covered by the
/// backup test in WindowTests.
/// </summary>
public class ArchiveTests
{
    /// <summary>
    /// This date falls in March, when Europe/Berlin is UTC+1, which the zone test relies on.
    /// </summary>
    private static readonly DateTime Time = new DateTime(2021, 3, 4, 5, 6, 8);

    [Fact]
    public void FileEntryFactoryMakesFileAndFolderEntries()
    {
        string dir = TestSupport.NewFolder();
        string file = Path.Combine(dir, "a.txt");
        File.WriteAllText(file, "12345");
        File.SetLastWriteTime(file, Time);
        File.SetLastAccessTime(file, Time.AddDays(1));

        FileEntryFactory factory = new FileEntryFactory();
        factory.SetAttributesToSet(0x1000);
        ArchiveEntry entry = factory.AddEntry(file);
        // The entry name is the full path without its first character, and CompressedSize is the
        // file's five bytes.
        Assert.Equal(file.Substring(1), entry.FileName);
        Assert.Equal(5, entry.CompressedSize);
        Assert.Equal((int)File.GetAttributes(file) | 0x1000, entry.ExternalAttributes);
        Assert.Equal(Time, entry.LastModified);
        Assert.False(entry.IsUtf8);

        factory.SetTimeMode(FileEntryFactory.TimeMode.LastAccessTime);
        factory.SetFlagSet(true);
        Assert.Equal(Time.AddDays(1), factory.AddEntry(file).LastModified);
        Assert.True(factory.AddEntry(file).IsUtf8);

        // A folder entry gets a trailing slash, no size, the time given to the factory's
        // constructor and the FileAttributes.Directory bit (16).
        ArchiveEntry folder = new FileEntryFactory(new DateTime(2000, 1, 1)).AddDirectory(dir);
        Assert.Equal(dir.Substring(1) + "/", folder.FileName);
        Assert.True(folder.IsDirectory);
        Assert.Equal(0, folder.CompressedSize);
        Assert.Equal(new DateTime(2000, 1, 1), folder.LastModified);
        Assert.Equal(16, folder.ExternalAttributes & 16);

        // An undefined TimeMode is caught only when an entry is made, not when it is set.
        factory.SetTimeMode((FileEntryFactory.TimeMode)99);
        Assert.Throws<UnknownTimeModeException>(() => factory.AddEntry(file));
        Assert.Throws<UnknownTimeModeException>(() => factory.AddDirectory(dir));
        Assert.Throws<ArgumentException>(() => factory.SetFixedTime(new DateTime(1969, 12, 31)));
    }

    /// <summary>
    /// Encodes one extra-data block: tag and length as little-endian u16, then the bytes; Block(99,
    /// three zeros) gives 99, 0, 3, 0, 0, 0, 0.
    /// </summary>
    private static byte[] Block(short tag, byte[] data)
    {
        return new byte[] { (byte)tag, (byte)(tag >> 8), (byte)data.Length, (byte)(data.Length >> 8) }.Concat(data).ToArray();
    }

    [Fact]
    public void ExtraFieldsReadBackWhatTheyWrite()
    {
        NtfsExtraField ntfs = new NtfsExtraField();
        ntfs.SetModifiedTime(Time);
        ntfs.SetAccessedTime(Time.AddHours(1));
        ntfs.SetCreatedTime(Time.AddHours(2));
        byte[] data = ntfs.GetData();
        NtfsExtraField ntfsCopy = new NtfsExtraField();
        ntfsCopy.WriteBlock(data, 0, data.Length);
        Assert.Equal(new[] { Time, Time.AddHours(1), Time.AddHours(2) }, new[] { ntfsCopy.GetModifiedTime(), ntfsCopy.GetAccessedTime(), ntfsCopy.GetCreatedTime() });

        UnixTimeExtraField unix = new UnixTimeExtraField();
        unix.SetModifiedTime(Time);
        unix.SetCreatedTime(Time.AddHours(2));
        data = unix.GetData();
        // Nine bytes: one flag byte, then a 4-byte time each for the modified and created times
        // set above.
        Assert.Equal(9, data.Length);
        UnixTimeExtraField unixCopy = new UnixTimeExtraField();
        unixCopy.WriteBlock(data, 0, data.Length);
        Assert.Equal(Time, unixCopy.GetModifiedTime());
        Assert.Equal(Time.AddHours(2), unixCopy.GetCreatedTime());
        // 2040 is past the largest time a signed 32-bit count of seconds since 1970 can hold,
        // early 2038.
        Assert.Throws<ArgumentOutOfRangeException>(() => unix.SetAccessedTime(new DateTime(2040, 1, 1)));
        // A central directory block holds the modified time alone, whatever its flags say.
        unixCopy.WriteBlock(data.Take(5).ToArray(), 0, 5);
        Assert.Equal(Time, unixCopy.GetModifiedTime());

        byte[] raw = { 1, 2, 3, 4 };
        UnknownExtraField unknown = new UnknownExtraField(99);
        unknown.WriteBlock(raw, 1, 2);
        // Changing the source after WriteBlock leaves the field unchanged, so it kept its own copy
        // of bytes 1 and 2.
        raw[1] = 9;
        Assert.Equal(new byte[] { 2, 3 }, unknown.GetData());
    }

    [Fact]
    public void ParseExtraDataTakesTheEntrysTime()
    {
        NtfsExtraField ntfs = new NtfsExtraField();
        ntfs.SetModifiedTime(Time);
        ArchiveEntry entry = new ArchiveEntry("a.txt");
        // The unknown tag-99 block is skipped by its length, and the NTFS block, tag 10, supplies
        // the time; tag 21589 below is the extended timestamp block.
        entry.ExtraData = Block(99, new byte[3]).Concat(Block(10, ntfs.GetData())).ToArray();
        entry.ParseExtraData(true);
        Assert.Equal(Time, entry.LastModified);

        UnixTimeExtraField unix = new UnixTimeExtraField();
        unix.SetModifiedTime(Time.AddDays(3));
        entry.ExtraData = Block(21589, unix.GetData());
        entry.ParseExtraData(true);
        Assert.Equal(Time.AddDays(3), entry.LastModified);

        // Tag 1 is the Zip64 block: two bytes are too short for this entry, and 16 bytes on the
        // plain entry are refused too, both with UnknownTimeModeException.
        ArchiveEntry zip64 = new ArchiveEntry("b.txt", 45);
        zip64.ExtraData = Block(1, new byte[2]);
        Assert.Throws<UnknownTimeModeException>(() => zip64.ParseExtraData(true));
        entry.ExtraData = Block(1, new byte[16]);
        Assert.Throws<UnknownTimeModeException>(() => entry.ParseExtraData(true));

        zip64.ExtraData = Block(1, BitConverter.GetBytes(7L).Concat(BitConverter.GetBytes(9L)).ToArray());
        zip64.ParseExtraData(true);
        Assert.True(zip64.IsZip64);
    }

    [Fact]
    public void UnixTimesCountFromUtcInAnyZone()
    {
        string zone = Environment.GetEnvironmentVariable("TZ");
        // Berlin is UTC+1 on Time's date, so seconds counted from 1970 UTC must read back one hour
        // later in local time; ClearCachedData makes the zone change take effect.
        Environment.SetEnvironmentVariable("TZ", "Europe/Berlin");
        TimeZoneInfo.ClearCachedData();
        try
        {
            // Flag 1 marks the modified time alone, followed by its seconds since 1970 as a 4-byte
            // integer.
            byte[] block = new byte[] { 1 }.Concat(BitConverter.GetBytes((int)(Time - new DateTime(1970, 1, 1)).TotalSeconds)).ToArray();
            UnixTimeExtraField unix = new UnixTimeExtraField();
            unix.WriteBlock(block, 0, block.Length);
            Assert.Equal(Time.AddHours(1), unix.GetModifiedTime());
            // Writing the same instant as UTC gives back the original bytes, so GetData also
            // counts from UTC.
            unix.SetModifiedTime(DateTime.SpecifyKind(Time, DateTimeKind.Utc));
            Assert.Equal(block, unix.GetData());

            ArchiveEntry entry = new ArchiveEntry("a.txt");
            entry.ExtraData = Block(21589, block);
            entry.ParseExtraData(true);
            Assert.Equal(Time.AddHours(1), entry.LastModified);
        }
        finally
        {
            Environment.SetEnvironmentVariable("TZ", zone);
            TimeZoneInfo.ClearCachedData();
        }
    }

    [Fact]
    public void StreamCopiesCloseOnlyTheStreamTheirCommentsName()
    {
        byte[] data = Enumerable.Range(0, 10).Select(i => (byte)i).ToArray();
        MemoryStream input = new MemoryStream(data);
        MemoryStream output = new MemoryStream();
        // CopyStream closes the output and leaves the input readable. CopyStreamBuffered, with a
        // 3-byte buffer over ten bytes, does the reverse and ends on a 1-byte chunk.
        StreamCopier.CopyStream(input, output);
        Assert.Equal(data, output.ToArray());
        Assert.False(output.CanWrite);
        Assert.True(input.CanRead);

        input = new MemoryStream(data);
        output = new MemoryStream();
        StreamCopier.CopyStreamBuffered(input, output, 3);
        Assert.Equal(data, output.ToArray());
        Assert.True(output.CanWrite);
        Assert.False(input.CanRead);
    }

    [Fact]
    public void RijndaelHelperRoundTrips()
    {
        // The text round-trips with the same password and its stored form differs from it; the
        // byte overload is checked with an explicit key and IV.
        string secret = RijndaelHelper.Encrypt("clear text", "pass");
        Assert.NotEqual("clear text", secret);
        Assert.Equal("clear text", RijndaelHelper.Decrypt(secret, "pass"));

        byte[] key = new byte[32], iv = new byte[16];
        Assert.Equal(new byte[] { 5, 6, 7 }, RijndaelHelper.Decrypt(RijndaelHelper.Encrypt(new byte[] { 5, 6, 7 }, key, iv), key, iv));

        string dir = TestSupport.NewFolder();
        File.WriteAllText(Path.Combine(dir, "plain"), "file text");
        // Targets longer than what is written to them are replaced whole.
        File.WriteAllText(Path.Combine(dir, "crypt"), new string('x', 100));
        File.WriteAllText(Path.Combine(dir, "back"), new string('x', 100));
        RijndaelHelper.EncryptFile(Path.Combine(dir, "plain"), Path.Combine(dir, "crypt"), "pass");
        RijndaelHelper.DecryptFile(Path.Combine(dir, "crypt"), Path.Combine(dir, "back"), "pass");
        Assert.Equal("file text", File.ReadAllText(Path.Combine(dir, "back")));
    }

    [Fact]
    public void EncodingHelperUsesUtf8WhenFlagged()
    {
        // 2048 is general purpose bit 11, the UTF-8 flag, so "é" encodes as C3 A9; the count
        // overload decodes only the first two bytes and drops the 0x41.
        byte[] bytes = EncodingHelper.EncodeString(2048, "é");
        Assert.Equal(new byte[] { 0xC3, 0xA9 }, bytes);
        Assert.Equal("é", EncodingHelper.DecodeBytes(2048, bytes));
        Assert.Equal("é", EncodingHelper.DecodeBytes(2048, new byte[] { 0xC3, 0xA9, 0x41 }, 2));
    }

    [Fact]
    public void StreamBytesReadsFromTheStart()
    {
        MemoryStream stream = new MemoryStream(Encoding.ASCII.GetBytes("abc"));
        // Position 2 is ignored because the stream is read from its start, and "abc" in Base64 is
        // "YWJj"; TricklingStream checks that reading carries on past short reads.
        stream.Position = 2;
        Assert.Equal("abc", StreamBytes.ReadStreamAsString(stream));
        Assert.Equal("YWJj", StreamBytes.ReadStreamAsBase64(stream));
        Assert.Null(StreamBytes.ReadStreamBytes(null));
        Assert.Equal("abc", StreamBytes.ReadStreamAsString(new TricklingStream(Encoding.ASCII.GetBytes("abc"))));
    }

    /// <summary>
    /// Gives at most one byte a read, as buffered and decompressing streams may.
    /// </summary>
    private sealed class TricklingStream : MemoryStream
    {
        public TricklingStream(byte[] data) : base(data) { }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return base.Read(buffer, offset, Math.Min(count, 1));
        }
    }

    [Fact]
    public void ConfigMapParsesSwitches()
    {
        ConfigMap map = new ConfigMap(new[]
        {
            "-713595379name-713595379a-713595360b",
            "-713595379flag",
            "-713595379other",
            "bare",
            "-713595379NAME-713595379second",
            "-713595379last",
        });
        Assert.Equal("a-713598504b", map.GetValue("Name"));
        Assert.Equal("-713598525", map.GetValue("flag"));
        Assert.Equal("bare", map.GetValue("other"));
        Assert.Equal("-713598525", map.GetValue("last"));
        // A key with no entry gives null.
        Assert.Null(map.GetValue("missing"));
    }
}
