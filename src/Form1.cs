using System;
using System.IO;
using System.Windows.Forms;

namespace ZingMp3Album2
{
    public partial class Form1 : Form
    {
        public const string HOST = "http://mp3.zing.vn";

        public Form1()
        {
            InitializeComponent();
            // Hien thi duong dan IDM
            string idm = Lib.ProgramIDM();
            lblIDM.Text = idm == "" ? "Không tìm thấy IDM" : "IDM: " + idm;
        }

        private void btnGetUrl_Click(object sender, EventArgs e)
        {
            try
            {
                txtHtml.Text = Lib.GetUrl(txtUrl.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Lỗi");
            }
        }

        private void btnV1_Click(object sender, EventArgs e)
        {
            TagAlbum(false);
        }

        private void btnV2_Click(object sender, EventArgs e)
        {
            TagAlbum(true);
        }

        /// <summary>
        /// Gan the cho cac tep mp3 trong thu muc album
        /// </summary>
        /// <param name="v2">ID3v2 hay ID3v1</param>
        private void TagAlbum(bool v2)
        {
            try
            {
                string folder = txtFolder.Text;
                string[] files = Directory.GetFiles(folder, "*.mp3");
                foreach (string mp3 in files)
                {
                    string name = Path.GetFileNameWithoutExtension(mp3);
                    if (v2) Lib.ChangeIdV2Tag(mp3, name, name, Path.GetFileName(folder));
                    else Lib.ChangeTAG(folder, name);
                }
                MessageBox.Show("Đã gắn thẻ " + files.Length + " tệp", Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Lỗi");
            }
        }
    }
}
