/*
 * Checks the static BasicFileAccess helpers for saving, loading and streaming text, comparing
 * results with direct file reads or by round trip. Each instance owns one random folder, and xUnit
 * makes a new instance for every test and calls Dispose after it, deleting that folder
 * recursively. Most calls pass true as the last argument, and the test that passes false expects a
 * missing folder to throw and not be created.
 */
using System;
using System.IO;
using Xunit;

public class BasicFileAccessTests : IDisposable
{
    // Each test works in a fresh folder of its own under the temp path.
    private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

    public void Dispose()
    {
        // Some tests never create the folder, and Directory.Delete throws on a missing one.
        if (Directory.Exists(dir))
        {
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void SaveMakesFoldersAndReplacesLongerText()
    {
        string path = Path.Combine(dir, "a", "b", "save.json");
        BasicFileAccess.SaveJson(path, "{\"volume\":100}", true);
        // The second text is shorter, so an exact match shows no leftover bytes from the first.
        BasicFileAccess.SaveJson(path, "{}", true);
        Assert.Equal("{}", File.ReadAllText(path));
    }

    [Fact]
    public void LoadCreatesAMissingFileEmptyAndReadsTheWholeText()
    {
        string path = Path.Combine(dir, "load.json");
        Assert.Equal("", BasicFileAccess.LoadJson(path, true));
        // Zero length shows the file was created empty, not just that empty text came back.
        Assert.Equal(0, new FileInfo(path).Length);
        BasicFileAccess.SaveJson(path, "{\"a\":1,\n\"b\":2}", true);
        Assert.Equal("{\"a\":1,\n\"b\":2}", BasicFileAccess.LoadJson(path, true));
    }

    [Fact]
    public void StreamsWriteAndReadLinesInOrder()
    {
        string path = Path.Combine(dir, "s", "lines.txt");
        using (var writer = BasicFileAccess.OpenWrite(path, true))
        {
            writer.WriteLine("one");
            writer.WriteLine("two");
        }
        // The writer's block ends first so its lines are flushed before reading.
        using var reader = BasicFileAccess.OpenRead(path, true);
        Assert.Equal("one", reader.ReadLine());
        Assert.Equal("two", reader.ReadLine());
        Assert.Null(reader.ReadLine());
    }

    [Fact]
    public void WithoutSubdirectoriesAMissingFolderThrowsAndIsNotMade()
    {
        string folder = Path.Combine(dir, "missing");
        Assert.Throws<DirectoryNotFoundException>(
            () => BasicFileAccess.SaveJson(Path.Combine(folder, "x.json"), "{}", false));
        Assert.False(Directory.Exists(folder));
    }

    [Fact]
    public void ABareFileNameSavesAndLoadsWithSubdirectories()
    {
        Directory.CreateDirectory(dir);
        string old = Directory.GetCurrentDirectory();
        // A bare name resolves against the current directory, so this keeps the file inside the
        // cleaned-up folder.
        Directory.SetCurrentDirectory(dir);
        try
        {
            BasicFileAccess.SaveJson("bare.json", "{}", true);
            Assert.Equal("{}", BasicFileAccess.LoadJson("bare.json", true));
        }
        finally
        {
            // The current directory is process-wide, so it is restored even when an assertion
            // fails.
            Directory.SetCurrentDirectory(old);
        }
    }
}
