using System;
using System.IO;
using System.Text;

namespace ZingMp3Album2
{
    /// <summary>
    /// Doc va ghi the ID3v1.1 (128 byte cuoi tep)
    /// </summary>
    internal class Tagger
    {
        static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        readonly string file;
        readonly byte[] block = new byte[128];
        readonly long pos; // Vi tri ghi the
        public string Title, Artist, Album, Comment;
        public bool HasTag;

        public Tagger(string file)
        {
            this.file = file;
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                pos = fs.Length;
                if (fs.Length >= 128)
                {
                    fs.Seek(-128, SeekOrigin.End);
                    fs.Read(block, 0, 128);
                }
            }
            HasTag = Latin1.GetString(block, 0, 3) == "TAG";
            if (HasTag) pos -= 128; // Ghi de the cu
            else
            {
                Array.Clear(block, 0, 128);
                block[127] = 255; // Khong co the loai
            }
        }

        void Write(string text, int start, int length)
        {
            Array.Clear(block, start, length);
            byte[] bytes = Latin1.GetBytes(text ?? "");
            Array.Copy(bytes, 0, block, start, Math.Min(bytes.Length, length));
        }

        /// <summary>
        /// Ghi the ID3v1.1 vao cuoi tep
        /// </summary>
        public void WriteID3v11()
        {
            Write("TAG", 0, 3);
            Write(Title, 3, 30);
            Write(Artist, 33, 30);
            Write(Album, 63, 30);
            Write(Comment, 97, 28);
            block[125] = 0;
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Write))
            {
                fs.Seek(pos, SeekOrigin.Begin);
                fs.Write(block, 0, 128);
            }
        }
    }
}
