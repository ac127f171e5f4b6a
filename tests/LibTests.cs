using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using Xunit;
using ZingMp3Album2;

// Chay stubs/site.py (trang nhac gia) lam proxy cho cac test
public class SiteFixture : IDisposable
{
    readonly Process site;

    public SiteFixture()
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "stubs", "site.py"))) dir = Path.GetDirectoryName(dir.TrimEnd('/', '\\'));
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        site = Process.Start(new ProcessStartInfo("python3", Path.Combine(dir, "stubs", "site.py") + " " + port) { UseShellExecute = false });
        for (int i = 0; i < 100; i++)
        {
            try { new TcpClient("127.0.0.1", port).Close(); break; }
            catch (SocketException) { Thread.Sleep(100); }
        }
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
    }

    public void Dispose()
    {
        site.Kill();
    }
}

public class LibTests : IClassFixture<SiteFixture>
{
    static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

    static string NewAlbum()
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Album Hay");
        Directory.CreateDirectory(folder);
        return folder;
    }

    // Tep mp3 voi vai khung MPEG1 Layer III 128kbps va the ID3v1 cu
    static string MakeMp3(string folder, string name)
    {
        byte[] data = new byte[20 * 417 + 128];
        for (int i = 0; i < 20; i++) new byte[] { 0xFF, 0xFB, 0x90, 0x00 }.CopyTo(data, i * 417);
        Latin1.GetBytes("TAGCu").CopyTo(data, 20 * 417);
        Latin1.GetBytes("2011").CopyTo(data, 20 * 417 + 93);
        string path = Path.Combine(folder, name + ".mp3");
        File.WriteAllBytes(path, data);
        return path;
    }

    static string Field(byte[] block, int start, int length)
    {
        return Latin1.GetString(block, start, length).TrimEnd('\0');
    }

    static byte[] LastBlock(string path)
    {
        return File.ReadAllBytes(path).Skip((int)new FileInfo(path).Length - 128).ToArray();
    }

    [Fact]
    public void ChangeTagOverwritesId3v11Block()
    {
        string folder = NewAlbum();
        string mp3 = MakeMp3(folder, "Đường Xa - Ca Sĩ A");
        long length = new FileInfo(mp3).Length;
        Lib.ChangeTAG(folder, "Đường Xa - Ca Sĩ A");
        Lib.ChangeTAG(folder, "Đường Xa - Ca Sĩ A");
        byte[] block = LastBlock(mp3);
        Assert.Equal(length, new FileInfo(mp3).Length);
        Assert.Equal("TAG", Field(block, 0, 3));
        Assert.Equal("Duong Xa", Field(block, 3, 30));
        Assert.Equal("Ca Si A", Field(block, 33, 30));
        Assert.Equal("Album Hay", Field(block, 63, 30));
        Assert.Equal("2011", Field(block, 93, 4));
        Assert.StartsWith("Download by ", Field(block, 97, 28));

        // Tep khong co the va ten khong co '-'
        string plain = Path.Combine(folder, "Khong Ten.mp3");
        File.WriteAllBytes(plain, new byte[1000]);
        Lib.ChangeTAG(folder, "Khong Ten");
        block = LastBlock(plain);
        Assert.Equal(1128, new FileInfo(plain).Length);
        Assert.Equal("Khong Ten", Field(block, 3, 30));
        Assert.Equal("Zing mp3 Downloader", Field(block, 33, 30));
    }

    [Fact]
    public void ChangeIdV2TagWritesTagsAndCover()
    {
        string folder = NewAlbum();
        string mp3 = MakeMp3(folder, "Bài Mới - Ca Sĩ X - Ca Sĩ Y");
        File.WriteAllBytes(Path.Combine(folder, "album.jpg"), new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 0, 0x10, 0xFF, 0xD9 });
        Lib.ChangeIdV2Tag(mp3, "Bài Mới - Ca Sĩ X - Ca Sĩ Y", "Bài Mới - Ca Sĩ X - Ca Sĩ Y", "Album Hay");
        Assert.NotEqual("TAG", Field(LastBlock(mp3), 0, 3));
        TagLib.Tag tag = TagLib.File.Create(mp3).Tag;
        Assert.Equal("Bài Mới", tag.Title);
        Assert.Equal(new[] { "Ca Sĩ X", "Ca Sĩ Y" }, tag.Performers);
        Assert.Equal("Album Hay", tag.Album);
        Assert.StartsWith("Tải bởi ", tag.Comment);
        Assert.StartsWith("Bài hát: Bài Mới\nTrình bày: Ca Sĩ X - Ca Sĩ Y", tag.Lyrics);
        Assert.Equal("FrontCover", tag.Pictures.Single().Type.ToString());
    }

    [Fact]
    public void FindLyricsPutsSongLyricsInTag()
    {
        string folder = NewAlbum();
        string song = MakeMp3(folder, "Mưa Phố Cũ - Ca Sĩ B - Ca Sĩ C");
        string other = MakeMp3(folder, "Không Có - Ai Hát");
        Lib.ChangeIdV2Tag(song, "Mưa Phố Cũ - Ca Sĩ B - Ca Sĩ C", "Mưa Phố Cũ - Ca Sĩ B - Ca Sĩ C", "Album Hay");
        Lib.ChangeIdV2Tag(other, "Không Có - Ai Hát", "Không Có - Ai Hát", "Album Hay");
        string lyrics = null;
        for (int i = 0; i < 100 && (lyrics == null || lyrics.StartsWith("Bài hát")); i++)
        {
            Thread.Sleep(200);
            try { lyrics = TagLib.File.Create(song).Tag.Lyrics; }
            catch (IOException) { }
        }
        Assert.StartsWith("Mưa rơi trên phố cũ\nĐèn vàng soi góc nhỏ\nNgười về ngang qua đây\r\n\r\nTải bởi ", lyrics);
        Assert.NotEqual("TAG", Field(LastBlock(song), 0, 3));
        Assert.StartsWith("Bài hát: Không Có", TagLib.File.Create(other).Tag.Lyrics);
    }

    [Fact]
    public void GetUrlReadsPageOrThrows()
    {
        Assert.Contains("Lyric hLyric rel", Lib.GetUrl(Form1.HOST + "/bai-hat/0.html"));
        Assert.Throws<WebException>(() => Lib.GetUrl(Form1.HOST + "/khong-co.html"));
    }

    [Fact]
    public void ProgramIDMReadsRegistry()
    {
        string exe = Path.GetTempFileName();
        using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\DownloadManager")) rk.SetValue("ExePath", exe);
        Assert.Equal(exe, Lib.ProgramIDM());
        Registry.CurrentUser.DeleteSubKeyTree(@"Software\DownloadManager");
        Assert.Equal("", Lib.ProgramIDM());
    }
}
