// Stand-in for the outside tool utils/ConvertCArray2Script.exe that GlobalState.ExportToMStar runs.
// Usage: ConvertCArray2Script <array.c> <script.txt> [memAddress]
// Reads the first initialized array in the C file (as ConvertDps2CArray writes it) and writes a
// script of memory writes, one per element from memAddress up: "mw.b|w|l|q 0xADDRESS 0xVALUE",
// the width taken from the element type (8/char, 16/short, 64/long long, else 32 bits), the value
// in two's complement. memAddress is hex, with or without 0x; it is 0 when left out.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ConvertCArray2Script
{
    static class Program
    {
        static long ParseNumber(string text)
        {
            var negative = text.StartsWith("-");
            var digits = text.TrimStart('-', '+').TrimEnd('u', 'U', 'l', 'L');
            var value = digits.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? (long)ulong.Parse(digits.Substring(2), NumberStyles.HexNumber)
                : long.Parse(digits);
            return negative ? -value : value;
        }

        static int Main(string[] args)
        {
            if (args.Length < 2 || args.Length > 3)
            {
                Console.Error.WriteLine("usage: ConvertCArray2Script <array.c> <script.txt> [memAddress]");
                return 2;
            }
            try
            {
                var source = Regex.Replace(File.ReadAllText(args[0]), @"/\*.*?\*/|//[^\n]*", " ", RegexOptions.Singleline);
                var match = Regex.Match(source, @"([A-Za-z_][\w\s]*?)\s+(\w+)\s*\[\s*\w*\s*\]\s*=\s*\{([^}]*)\}");
                if (!match.Success)
                {
                    throw new FormatException(args[0] + " holds no initialized array");
                }
                var type = match.Groups[1].Value;
                var size = Regex.IsMatch(type, @"64|long\s+long") ? 8 : Regex.IsMatch(type, "16|short") ? 2 : Regex.IsMatch(type, "8|char") ? 1 : 4;
                var address = args.Length == 3 ? ulong.Parse(Regex.Replace(args[2].Trim(), "^0[xX]", ""), NumberStyles.HexNumber) : 0;
                var mask = size == 8 ? ulong.MaxValue : (1UL << (size * 8)) - 1;
                var items = match.Groups[3].Value.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
                var script = new StringBuilder();
                script.AppendFormat("# {0}: {1}, {2} x {3}-byte words at 0x{4:X8}\n", Path.GetFileName(args[0]), match.Groups[2].Value, items.Length, size, address);
                foreach (var item in items)
                {
                    var value = (ulong)ParseNumber(item) & mask;
                    script.AppendFormat("mw.{0} 0x{1:X8} 0x{2}\n", "bwlq"[size == 8 ? 3 : size / 2], address, value.ToString("X" + (size * 2)));
                    address += (ulong)size;
                }
                File.WriteAllText(args[1], script.ToString());
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("ConvertCArray2Script: " + e.Message);
                return 1;
            }
            return 0;
        }
    }
}
