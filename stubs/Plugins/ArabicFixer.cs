// Stand-in for the ArabicSupport package's ArabicFixer: shapes Arabic text for a renderer that neither joins
// letters nor lays out right to left. Each letter becomes its joined presentation form, lam + alef the
// ligature, and every line is put in visual order (runs of Latin letters and digits stay left to right).
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
    public class ArabicFixer
    {
        // Forms of U+0621..U+064A in the order of Presentation Forms-B, which starts at U+FE80 (isolated, final,
        // initial, medial): 0 not a letter, 1 isolated only (hamza), 2 joins only the letter before, 4 joins
        // both sides, 5 the tatweel (joins both sides, one shape).
        const string Counts = "12222424244444222244444444" + "00000" + "5" + "4444444224";
        static readonly int[] isolated = new int[Counts.Length];
        // Persian letters, from Presentation Forms-A.
        static readonly Dictionary<char, int> extra = new Dictionary<char, int>
        { { '\u067E', 0xFB56 }, { '\u0686', 0xFB7A }, { '\u0698', 0xFB8A }, { '\u06A9', 0xFB8E }, { '\u06AF', 0xFB92 }, { '\u06CC', 0xFBFC } };
        const string Alefs = "\u0622\u0623\u0625\u0627"; // lam + these: U+FEF5, FEF7, FEF9, FEFB (+1 final)
        const string Mirrored = "()[]{}<>";

        static ArabicFixer()
        {
            int form = 0xFE80;
            for (int i = 0; i < Counts.Length; i++)
            {
                int n = Counts[i] - '0';
                if (n == 1 || n == 2 || n == 4) { isolated[i] = form; form += n; }
            }
        }

        /// <summary>Number of forms of a letter (see Counts), 0 for anything else; iso gets the isolated form.</summary>
        static int Forms(char c, out int iso)
        {
            iso = 0;
            if (extra.TryGetValue(c, out iso)) return c == '\u0698' ? 2 : 4;
            if (c < '\u0621' || c > '\u064A') return 0;
            iso = isolated[c - 0x621];
            return Counts[c - 0x621] - '0';
        }
        static int Forms(char c) { int iso; return Forms(c, out iso); }
        static bool JoinsNext(char c) { int n = Forms(c); return n == 4 || n == 5; }
        static bool JoinsPrevious(char c) { return Forms(c) >= 2; }
        static bool IsMark(char c) { return (c >= '\u064B' && c <= '\u0655') || c == '\u0670'; }
        static bool IsLtr(char c) { return c < 0x80 ? char.IsLetterOrDigit(c) : (c >= '\u0660' && c <= '\u0669') || (c < '\u0590' && char.IsLetter(c)); }

        public static string Fix(string str) { return Fix(str, false, false); }

        public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
        {
            if (string.IsNullOrEmpty(str)) return str;
            bool arabic = false;
            foreach (char c in str) if (Forms(c) > 0) { arabic = true; break; }
            if (!arabic) return str;
            string[] lines = str.Split('\n');
            for (int i = 0; i < lines.Length; i++) lines[i] = FixLine(lines[i], showTashkeel, useHinduNumbers);
            return string.Join("\n", lines);
        }

        static string FixLine(string line, bool tashkeel, bool hindu)
        {
            // Clusters: a character and the marks after it, so marks neither break joining nor get reversed apart.
            List<char> chars = new List<char>();
            List<string> marks = new List<string>();
            foreach (char c in line)
            {
                if (IsMark(c) && chars.Count > 0) { if (tashkeel) marks[marks.Count - 1] += c; continue; }
                if (IsMark(c) && !tashkeel) continue;
                chars.Add(c); marks.Add("");
            }
            List<string> shaped = new List<string>();
            List<bool> ltr = new List<bool>();
            int count = chars.Count;
            for (int k = 0; k < count; k++)
            {
                char c = chars[k];
                int iso, n = Forms(c, out iso);
                bool prev = k > 0 && JoinsNext(chars[k - 1]);
                string text;
                if (n == 0 || n == 5)
                {
                    if (hindu && c >= '0' && c <= '9') c = (char)(c - '0' + 0x660);
                    int m = Mirrored.IndexOf(c);
                    text = (m < 0 ? c : Mirrored[m ^ 1]).ToString() + marks[k];
                }
                else if (c == '\u0644' && k + 1 < count && Alefs.IndexOf(chars[k + 1]) >= 0)
                {
                    text = (char)(0xFEF5 + 2 * Alefs.IndexOf(chars[k + 1]) + (prev ? 1 : 0)) + marks[k] + marks[k + 1];
                    k++;
                }
                else
                {
                    bool next = n == 4 && k + 1 < count && JoinsPrevious(chars[k + 1]);
                    int form = n == 1 ? 0 : n == 2 ? (prev ? 1 : 0) : prev && next ? 3 : prev ? 1 : next ? 2 : 0;
                    text = (char)(iso + form) + marks[k];
                }
                shaped.Add(text);
                ltr.Add(IsLtr(c));
            }
            // Visual order: the runs reversed, a run of Latin letters or digits (with . , : - / or spaces inside) kept.
            List<string> runs = new List<string>();
            for (int i = 0; i < shaped.Count; i++)
            {
                if (!ltr[i]) { runs.Add(shaped[i]); continue; }
                StringBuilder run = new StringBuilder(shaped[i]);
                while (i + 1 < shaped.Count && (ltr[i + 1] || (i + 2 < shaped.Count && ltr[i + 2] && " .,:-/".IndexOf(shaped[i + 1][0]) >= 0)))
                    run.Append(shaped[++i]);
                runs.Add(run.ToString());
            }
            runs.Reverse();
            return string.Concat(runs);
        }
    }
}
