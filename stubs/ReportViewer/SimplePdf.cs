// Stand-in for the Microsoft.ReportViewer.WebForms library: the minimal PDF 1.4 writer behind LocalReport.Render.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Reporting.WebForms
{
    /// <summary>Writes lines of text as Helvetica 8 pt on Letter pages, wrapping long lines and adding pages as needed.</summary>
    internal static class SimplePdf
    {
        private const int PageWidth = 612, PageHeight = 792, Margin = 40, FontSize = 8, Leading = 10, WrapColumn = 95;
        private const int LinesPerPage = (PageHeight - 2 * Margin) / Leading;

        /// <summary>
        /// Unlike the library's LocalReport.Render, which lays out the report definition with its
        /// own page size, fonts, tables and images, this writer puts out each line as plain
        /// Helvetica 8 pt text on Letter pages, so the PDF carries text only.
        /// </summary>
        public static byte[] Write(IEnumerable<string> lines)
        {
            List<string> wrapped = lines.SelectMany(Wrap).ToList();
            var pages = new List<List<string>>();
            for (int i = 0; i < wrapped.Count || pages.Count == 0; i += LinesPerPage) pages.Add(wrapped.Skip(i).Take(LinesPerPage).ToList());

            // Objects: 1 catalog, 2 page tree, 3 font, then a page and its content stream per page.
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((_, p) => (4 + 2 * p) + " 0 R")) + "] /Count " + pages.Count + " >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
            };
            for (int p = 0; p < pages.Count; p++)
            {
                var content = new StringBuilder();
                content.Append("BT /F1 ").Append(FontSize).Append(" Tf ").Append(Leading).Append(" TL ").Append(Margin).Append(' ').Append(PageHeight - Margin).Append(" Td\n");
                foreach (string line in pages[p]) content.Append("T* (").Append(Escape(line)).Append(") Tj\n");
                content.Append("ET");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + PageWidth + " " + PageHeight + "] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * p) + " 0 R >>");
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
            }

            var pdf = new MemoryStream();
            void Put(string text) { byte[] bytes = Encoding.ASCII.GetBytes(text); pdf.Write(bytes, 0, bytes.Length); }
            Put("%PDF-1.4\n%");
            pdf.Write(new byte[] { 0xE2, 0xE3, 0xCF, 0xD3, (byte)'\n' }, 0, 5);
            var offsets = new List<long>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Position);
                Put((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            long xref = pdf.Position;
            var trailer = new StringBuilder("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
            foreach (long offset in offsets) trailer.Append(offset.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
            trailer.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            Put(trailer.ToString());
            return pdf.ToArray();
        }

        /// <summary>Splits a line at spaces (or hard, for long words) so no piece exceeds the wrap column; continuations are indented.</summary>
        private static IEnumerable<string> Wrap(string line)
        {
            line = (line ?? string.Empty).Replace("\r", " ").Replace("\n", " ").Replace("\t", " ");
            string indent = new string(' ', System.Math.Min(line.Length - line.TrimStart(' ').Length, 4) + 4);
            while (line.Length > WrapColumn)
            {
                int cut = line.LastIndexOf(' ', WrapColumn);
                if (cut <= indent.Length) cut = WrapColumn;
                yield return line.Substring(0, cut);
                line = indent + line.Substring(cut).TrimStart(' ');
            }
            yield return line;
        }

        /// <summary>PDF string body: escapes ( ) \, writes Latin-1 letters as WinAnsi octal codes, strips other accents, else '?'.</summary>
        private static string Escape(string text)
        {
            var result = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                if (c == '(' || c == ')' || c == '\\') result.Append('\\').Append(c);
                else if (c >= ' ' && c <= '~') result.Append(c);
                else if (c >= '\u00A0' && c <= '\u00FF') result.Append('\\').Append(System.Convert.ToString(c, 8).PadLeft(3, '0'));
                else
                {
                    string bare = new string(c.ToString().Normalize(NormalizationForm.FormD).Where(d => d >= ' ' && d <= '~' && d != '(' && d != ')' && d != '\\').ToArray());
                    result.Append(bare.Length > 0 ? bare : "?");
                }
            }
            return result.ToString();
        }
    }
}
