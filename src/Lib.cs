using System;
using System.Text;
using System.Windows.Forms;
using System.Net;
using Microsoft.Win32;
using System.IO;
using System.Web;
using System.ComponentModel;
using TagLib;
using HtmlAgilityPack;
using File = System.IO.File;

namespace ZingMp3Album2
{
    internal static class Lib
    {
        public static CookieCollection cookieHomepage;
        static HttpWebRequest requestHtml;
        static HttpWebResponse responseHtml;

        /// <summary>
        /// Lay du lieu ben trong url
        /// </summary>
        /// <param name="url">Url</param>
        /// <returns>Chuoi</returns>
        public static string GetUrl(string url)
        {
            requestHtml = (HttpWebRequest)WebRequest.Create(url);
            requestHtml.KeepAlive = true;
            responseHtml = (HttpWebResponse)requestHtml.GetResponse();
            cookieHomepage = responseHtml.Cookies;
            string html;
            using (StreamReader streamHtml = new StreamReader(responseHtml.GetResponseStream()))
            {
                html = streamHtml.ReadToEnd();
            }
            return html;
        }

        /// <summary>
        /// Tim duong dan cua phan mem Internet download manager
        /// </summary>
        /// <returns>Duong dan chuong trinh IDM</returns>
        public static string ProgramIDM()
        {
            string keyPath = @"Software\DownloadManager";
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(keyPath);
            string Checkprog = null;
            if (rk != null) Checkprog = (string)rk.GetValue("ExePath");
            if (rk != null && Checkprog != null && File.Exists(Checkprog))
            {
                return Checkprog;
            }
            else
            {
                rk = Registry.LocalMachine.OpenSubKey(keyPath);
                if (rk != null) Checkprog = (string)rk.GetValue("ExePath");
                if (rk != null && Checkprog != null && File.Exists(Checkprog))
                {
                    return Checkprog;
                }
                else
                {
                    for (char r = 'C'; r <= 'Z'; r++)
                        if (File.Exists(r + @":\Program Files\Internet Download Manager\IDMan.exe"))
                        {
                            return r + @":\Program Files\Internet Download Manager\IDMan.exe";
                        }
                    return "";
                }
            }
        }
        /// <summary>
        /// Thay doi thong tin ID3V1 cua tep
        /// </summary>
        /// <param name="path">Duong dan</param>
        /// <param name="file">Tep</param>
        public static void ChangeTAG(string path, string file)
        {
            try
            {
                Tagger tagger = new Tagger(path + @"\" + file + ".mp3");
                string SongName = null;
                string ArtList = null; // Artist list
                if (file.Contains("-"))
                {
                    SongName = StringUtil.RemoveSign4VietnameseString(file.Substring(0, file.IndexOf("-")).Trim());
                    ArtList = StringUtil.RemoveSign4VietnameseString(file.Substring(file.IndexOf("-") + 1).Trim());
                }
                else
                {
                    SongName = file;
                    ArtList = "Zing mp3 Downloader";
                }
                //Tieu de
                if (SongName.Length > 30) tagger.Title = SongName.Substring(0, 30);
                else tagger.Title = SongName;
                // Hien thi tac gia
                if (ArtList.Length > 30) tagger.Artist = ArtList.Substring(0, 30);
                else tagger.Artist = ArtList;
                //Hien thi Album
                string tmp = Path.GetFileName(path);
                if (tmp.Length > 30)
                {
                    tmp = tmp.Substring(0, 30);
                    if (tmp.Contains("-")) tmp = tmp.Substring(0, tmp.LastIndexOf("-")).Trim();
                    tagger.Album = tmp;
                }
                else tagger.Album = tmp;
                // Hien thi comment
                tagger.Comment = "Download by " + Application.ProductName;
                tagger.HasTag = true; tagger.WriteID3v11();
            }
            catch
            { }
        }
        public static void ChangeIdV2Tag(string path, string file1, string file, string album)
        {
            try
            {
                path = Path.GetDirectoryName(path);
                TagLib.File media = TagLib.File.Create(path + @"\" + file1 + ".mp3");
                media.RemoveTags(TagLib.TagTypes.Id3v1);
                media.Save();

                media = TagLib.File.Create(path + @"\" + file1 + ".mp3");
                string SongName = null;
                string ArtList = null; // Artist list
                if (file.Contains("-"))
                {
                    SongName = file.Substring(0, file.IndexOf("-")).Trim();
                    ArtList = file.Substring(file.IndexOf("-") + 1).Trim();
                }
                else
                {
                    SongName = file;
                    ArtList = "Không biết";
                }
                string tmp = ArtList.Trim();
                string[] array = tmp.Split('-');
                for (int i = 0; i < array.Length; i++) array[i] = array[i].Trim(); // Hien thu cac ca si

                //Hien thi tieu de
                media.Tag.Title = SongName;
                media.Tag.Artists = array;
                //Hien thi album
                media.Tag.Album = album;
                //Hien thi cac comment
                media.Tag.Lyrics = "Bài hát: " + SongName + "\nTrình bày: " + ArtList + "\nBài hát được tải bởi "
                    + Application.ProductName + "\n Chúc nghe nhạc vui vẻ ^^";
                // Thong tin
                media.Tag.Comment = "Tải bởi " + Application.ProductName + " - " + DateTime.Now.ToShortDateString() + "\nIxriVik @ 2011";
                // Them hinh anh
                if (File.Exists(path + @"\album.jpg"))
                {
                    TagLib.Picture pic = new TagLib.Picture(path + @"\album.jpg");
                    TagLib.Id3v2.AttachedPictureFrame frame = new TagLib.Id3v2.AttachedPictureFrame(pic);
                    frame.MimeType = "image/jpeg";
                    frame.Type = TagLib.PictureType.FrontCover;
                    media.Tag.Pictures = new TagLib.IPicture[] { frame };
                }
                media.RemoveTags(TagLib.TagTypes.Id3v1);
                media.Save();
                FindLyrics(path + @"\" + file1);
            }
            catch { }
        }
        public static void FindLyrics(string path)
        {
            string TengiaiLa = path.Substring(path.LastIndexOf(@"\") + 1);
            string UrlDung = Form1.HOST + "/tim-kiem/bai-hat.html?q=" + HttpUtility.UrlEncode(TengiaiLa) + "&filter=3";
            MyWebClient wc = new MyWebClient();
            wc.DownloadDataCompleted += new DownloadDataCompletedEventHandler(wc_DownloadDataCompleted);
            wc.Tag = path;
            wc.DownloadDataAsync(new Uri(UrlDung));
        }

        private static void wc_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            try
            {
                string tengiaila = ((MyWebClient)sender).Tag.ToString();
                if (e.Error == null)
                {
                    var doc = new HtmlAgilityPack.HtmlDocument();
                    doc.LoadHtml(Encoding.UTF8.GetString(e.Result));

                    var nodes = doc.DocumentNode.SelectNodes("//div[@id='_contentLst']/div[@class]/h2/a");
                    foreach (var node in nodes)
                    {
                        string tenbh = HtmlEntity.DeEntitize(node.GetAttributeValue("title", "die"));
                        tenbh = StringUtil.RemoveSign4VietnameseString(tenbh).ToLower().Replace(" ", "");
                        string ten1 = tengiaila.Substring(tengiaila.LastIndexOf(@"\") + 1);
                        ten1 = StringUtil.RemoveSign4VietnameseString(ten1).ToLower().Replace(" ", "");
                        if (tenbh == ten1)
                        {
                            MyWebClient dlInFo = new MyWebClient();
                            dlInFo.DownloadDataCompleted += new DownloadDataCompletedEventHandler(dlInFo_DownloadDataCompleted);
                            dlInFo.Tag = tengiaila;
                            dlInFo.DownloadDataAsync(new Uri(Form1.HOST + node.GetAttributeValue("href", "die")));
                            return;
                        }
                    }
                }
            }
            catch { }
        }

        static void dlInFo_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            try
            {
                string tengiaila = ((MyWebClient)sender).Tag.ToString();
                if (e.Error == null)
                {
                    var doc = new HtmlAgilityPack.HtmlDocument();
                    doc.LoadHtml(Encoding.UTF8.GetString(e.Result));

                    HtmlNode BodyDoc = doc.DocumentNode.SelectSingleNode("//div[@class='Lyric hLyric rel']");
                    HtmlNode binhChon = BodyDoc.SelectSingleNode("div[@class='binhchon abs none']");
                    if (binhChon != null) BodyDoc.RemoveChild(binhChon);
                    String lyric = BodyDoc.InnerText.Replace("\t", "").Trim();

                    TagLib.File media = TagLib.File.Create(tengiaila + ".mp3");
                    media.Tag.Lyrics = lyric + "\r\n\r\nTải bởi " + Application.ProductName + " - "
                        + DateTime.Now.ToShortDateString() + "\nIxriVik @ 2011";
                    media.RemoveTags(TagLib.TagTypes.Id3v1);
                    media.Save();
                }
            }
            catch { }
        }
    }

    class MyWebClient : WebClient
    {
        public object Tag;
    }
}
namespace HtmlAgilityPack

{
    public enum AttributeValueQuote
    {
        SingleQuote = 0,
        DoubleQuote = 1
    }
    [Flags]
    public enum HtmlElementFlag
    {
        CData = 1,
        Empty = 2,
        Closed = 4,
        CanOverlap = 8
    }

    public enum HtmlNodeType
    {
        Document,
        Element,
        Comment,
        Text
    }
    public enum HtmlParseErrorCode
    {
        TagNotClosed,
        TagNotOpened,
        CharsetMismatch,
        EndTagNotRequired,
        EndTagInvalidHere
    }

    public enum MixedCodeDocumentFragmentType
    {
        Code,
        Text
    }
}
namespace TagLib
{
    public interface IAudioCodec : ICodec
    {
        int AudioBitrate { get; }
        int AudioSampleRate { get; }
        int AudioChannels { get; }
    }

    public interface ICodec
    {
        TimeSpan Duration { get; }
        MediaTypes MediaTypes { get; }
        string Description { get; }
    }

    public interface IVideoCodec : ICodec
    {
        int VideoWidth { get; }
        int VideoHeight { get; }
    }

    [Flags]
    public enum MediaTypes
    {
        None = 0, Audio = 1, Video = 2
    }

    public enum ReadStyle
    {
        None, Average = 2
    }

    public enum StringType
    {
        Latin1 = 0, UTF16 = 1, UTF16BE = 2, UTF8 = 3, UTF16LE = 4
    }
}
namespace TagLib.Ape
{
    public enum CompressionLevel
    {
        None = 0,
        Fast = 1000,
        Normal = 2000,
        High = 3000,
        ExtraHigh = 4000,
        Insane = 4001
    }

    [Flags]
    public enum FooterFlags : uint
    {
        FooterAbsent = 0x40000000,
        IsHeader = 0x20000000,
        HeaderPresent = 0x80000000
    }

    public enum ItemType
    {
        Text = 0,
        Binary = 1,
        Locator = 2
    }
}
namespace TagLib.Asf
{
    public enum DataType
    {
        Unicode, Bytes, Bool, DWord, QWord, Word, Guid
    }
}
namespace TagLib.Flac
{
    public enum BlockType
    {
        StreamInfo,
        Padding,
        Application,
        SeekTable,
        XiphComment,
        CueSheet,
        Picture
    }
}
namespace TagLib.Id3v2
{
    public enum ChannelType
    {
        Other, MasterVolume, FrontRight, FrontLeft, BackRight, BackLeft,
        FrontCentre, BackCentre, Subwoofer
    }

    [Flags]
    public enum FrameFlags : ushort
    {
        None = 0,
        TagAlterPreservation = 1 << 14,
        FileAlterPreservation = 1 << 13,
        ReadOnly = 1 << 12,
        GroupingIdentity = 1 << 6,
        Compression = 1 << 3,
        Encryption = 1 << 2,
        Unsynchronisation = 1 << 1,
        DataLengthIndicator = 1 << 0
    }

    [Flags]
    public enum HeaderFlags : byte
    {
        None = 0,
        Unsynchronisation = 1 << 7,
        ExtendedHeader = 1 << 6,
        ExperimentalIndicator = 1 << 5,
        FooterPresent = 1 << 4
    }

    public enum SynchedTextType
    {
        Other, Lyrics, TextTranscription, Movement, Events, Chord,
        Trivia, WebpageUrls, ImageUrls
    }

    public enum TimestampFormat
    {
        Unknown, AbsoluteMpegFrames, AbsoluteMilliseconds
    }
}
namespace TagLib.Mpeg
{
    public enum ChannelMode
    {
        Stereo = 0,
        JointStereo = 1,
        DualChannel = 2,
        SingleChannel = 3
    }

    public enum Marker
    {
        Corrupt = -1,
        Zero = 0x00,
        SystemSyncPacket = 0xBA,
        VideoSyncPacket = 0xB3,
        SystemPacket = 0xBB,
        PaddingPacket = 0xBE,
        AudioPacket = 0xC0,
        VideoPacket = 0xE0,
        EndOfStream = 0xB9
    }

    public enum Version
    {
        Unknown = -1,
        Version1 = 0,
        Version2 = 1,
        Version25 = 2
    }
}
namespace TagLib.Ogg
{
    [Flags]
    public enum PageFlags : byte
    {
        None = 0x00,
        FirstPacketContinued = 0x01,
        FirstPageOfStream = 0x02,
        LastPageOfStream = 0x04
    }
}
