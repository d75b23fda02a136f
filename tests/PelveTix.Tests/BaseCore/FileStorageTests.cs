using System.Text;
using PelveTix.Base.Core.Services.FileStorage.PhysicalFile;
using PelveTix.Shared.Core.Models.FileStorage;
using PelveTix.Shared.Server.Configuration.Validation;
using Xunit;

namespace PelveTix.Tests.BaseCore;

public class FileStorageTests
{
    [Fact]
    public async Task PhysicalFiles_Put_Get_List_Delete_AndExistingFilesByLength()
    {
        var root = Path.Combine(Path.GetTempPath(), "basecore-files-" + Guid.NewGuid().ToString("N"));
        try
        {
            var storage = new PhysicalFileStorageService(new PhysicalFileStorageSetting { UploadRootPath = root });
            MemoryStream Content(string text) => new(Encoding.UTF8.GetBytes(text));

            Assert.Equal(FileStorageResultType.Success, await storage.PutAsync("tenant/a.txt", Content("hello"), "text/plain"));
            Assert.Equal(FileStorageResultType.AlreadyExists, await storage.PutAsync("tenant/a.txt", Content("HELLO"), "text/plain"));
            Assert.Equal(FileStorageResultType.Conflict, await storage.PutAsync("tenant/a.txt", Content("hello world"), "text/plain"));
            using (var reader = new StreamReader(await storage.GetAsync("tenant/a.txt")))
                Assert.Equal("hello", await reader.ReadToEndAsync());
            Assert.Single((await storage.GetPathsAsync("tenant")).Paths);
            Assert.Equal(FileStorageResultType.NotFound, (await storage.GetPathsAsync("other")).Result);

            Assert.True(await storage.DeleteAsync("tenant/a.txt"));
            Assert.Empty((await storage.GetPathsAsync("tenant")).Paths);
        }
        finally
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }
    }

    [Fact]
    public async Task PhysicalFiles_ACopyFailingMidway_Throws_AndLeavesNoPartialFile()
    {
        var root = Path.Combine(Path.GetTempPath(), "basecore-files-" + Guid.NewGuid().ToString("N"));
        try
        {
            var storage = new PhysicalFileStorageService(new PhysicalFileStorageSetting { UploadRootPath = root });

            await Assert.ThrowsAsync<IOException>(() => storage.PutAsync("tenant/b.txt", new DiskFullAfterFirstRead("hello world"), "text/plain"));

            Assert.False(File.Exists(Path.Combine(root, "tenant", "b.txt")));
            Assert.Equal(FileStorageResultType.Success, await storage.PutAsync("tenant/b.txt", new MemoryStream(Encoding.UTF8.GetBytes("hello world")), "text/plain"));
        }
        finally
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }
    }

    /// <summary>
    /// Hands out the first four bytes, then fails as a full disk would.
    /// </summary>
    private sealed class DiskFullAfterFirstRead(string text) : MemoryStream(Encoding.UTF8.GetBytes(text))
    {
        private int _reads;

        public override ValueTask<int> ReadAsync(Memory<byte> buffer, CancellationToken cancellationToken = default) =>
            _reads++ == 0 ? base.ReadAsync(buffer[..4], cancellationToken) : throw new IOException("There is not enough space on the disk.");
    }
}
