using System.Globalization;
using System.Text;

namespace ZingMp3Album2
{
    internal static class StringUtil
    {
        /// <summary>
        /// Bo dau tieng Viet
        /// </summary>
        /// <param name="str">Chuoi co dau</param>
        /// <returns>Chuoi khong dau</returns>
        public static string RemoveSign4VietnameseString(string str)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in str.Normalize(NormalizationForm.FormD))
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark) sb.Append(c);
            return sb.ToString().Normalize(NormalizationForm.FormC).Replace('đ', 'd').Replace('Đ', 'D');
        }
    }
}
