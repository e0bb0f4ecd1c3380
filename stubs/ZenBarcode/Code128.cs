// Stand-in for the Zen.Barcode library: only the members this project calls.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Zen.Barcode
{
    public static class BarcodeDrawFactory
    {
        public static Code128BarcodeDraw Code128WithChecksum { get; } = new Code128BarcodeDraw();
    }

    /// <summary>Code 128 drawing: code set C for digit pairs, code set B otherwise, modulo-103 check symbol.</summary>
    public class Code128BarcodeDraw
    {
        private const int ModuleWidth = 2, QuietZoneModules = 10;
        private const int StartB = 104, StartC = 105, SwitchToB = 100, SwitchToC = 99, Stop = 106;

        // Bar/space widths (in modules) of symbol values 0..106, bar first; 106 is the stop pattern.
        private static readonly string[] Patterns =
        {
            "212222", "222122", "222221", "121223", "121322", "131222", "122213", "122312", "132212", "221213",
            "221312", "231212", "112232", "122132", "122231", "113222", "123122", "123221", "223211", "221132",
            "221231", "213212", "223112", "312131", "311222", "321122", "321221", "312212", "322112", "322211",
            "212123", "212321", "232121", "111323", "131123", "131321", "112313", "132113", "132311", "211313",
            "231113", "231311", "112133", "112331", "132131", "113123", "113321", "133121", "313121", "211331",
            "231131", "213113", "213311", "213131", "311123", "311321", "331121", "312113", "312311", "332111",
            "314111", "221411", "431111", "111224", "111422", "121124", "121421", "141122", "141221", "112214",
            "112412", "122114", "122411", "142112", "142211", "241211", "221114", "413111", "241112", "134111",
            "111242", "121142", "121241", "114212", "124112", "124211", "411212", "421112", "421211", "212141",
            "214121", "412121", "111143", "111341", "131141", "114113", "114311", "411113", "411311", "113141",
            "114131", "311141", "411131", "211412", "211214", "211232", "2331112",
        };

        /// <summary>Draws <paramref name="text"/> as black bars on white, <paramref name="maxBarHeight"/> pixels high.</summary>
        public Image Draw(string text, int maxBarHeight)
        {
            List<int> symbols = Encode(text ?? string.Empty);
            int checksum = symbols[0];
            for (int i = 1; i < symbols.Count; i++) checksum += symbols[i] * i;
            symbols.Add(checksum % 103);
            symbols.Add(Stop);

            int modules = 2 * QuietZoneModules;
            foreach (int symbol in symbols) foreach (char w in Patterns[symbol]) modules += w - '0';
            int height = Math.Max(1, maxBarHeight);
            var bitmap = new Bitmap(modules * ModuleWidth, height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                int x = QuietZoneModules * ModuleWidth;
                foreach (int symbol in symbols)
                {
                    string pattern = Patterns[symbol];
                    for (int i = 0; i < pattern.Length; i++)
                    {
                        int width = (pattern[i] - '0') * ModuleWidth;
                        if (i % 2 == 0) g.FillRectangle(Brushes.Black, x, 0, width, height);
                        x += width;
                    }
                }
            }
            return bitmap;
        }

        /// <summary>Start symbol and data symbols (no check, no stop). Runs of 4+ digits (or an all-digit text of 2+) use set C.</summary>
        private static List<int> Encode(string text)
        {
            var symbols = new List<int>();
            bool inC = false;
            int i = 0;
            while (i < text.Length)
            {
                int digits = DigitRun(text, i);
                bool useC = digits >= 4 || (digits >= 2 && digits == text.Length);
                if (useC)
                {
                    if (symbols.Count == 0) symbols.Add(StartC);
                    else if (!inC) symbols.Add(SwitchToC);
                    inC = true;
                    for (int end = i + digits - digits % 2; i < end; i += 2) symbols.Add((text[i] - '0') * 10 + (text[i + 1] - '0'));
                    continue; // an odd digit left over is taken by set B on the next pass
                }
                if (symbols.Count == 0) symbols.Add(StartB);
                else if (inC) symbols.Add(SwitchToB);
                inC = false;
                char c = text[i++];
                if (c < ' ' || c > '~') throw new ArgumentException("Code 128 set B cannot encode character '" + c + "'.", nameof(text));
                symbols.Add(c - ' ');
            }
            if (symbols.Count == 0) symbols.Add(StartB);
            return symbols;
        }

        private static int DigitRun(string text, int start)
        {
            int end = start;
            while (end < text.Length && text[end] >= '0' && text[end] <= '9') end++;
            return end - start;
        }
    }
}
