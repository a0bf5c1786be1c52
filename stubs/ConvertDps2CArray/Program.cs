// Stand-in for the outside tool utils/ConvertDps2CArray.exe that GlobalState.ExportToMStar runs.
// Usage: ConvertDps2CArray <profiles folder> <output folder>
// For each preset A..D it reads <profiles>/X.bgva and <profiles>/X.bswt (as WriteBgvaFile and
// WriteBswtFile write them: a float part, a "Fixed-..." line, then section names each followed by
// integer lines) and writes <output>/X.c: one C array "dps_preset_X" holding the fixed-point words
// of both files in order, each section named in a comment. The element type is int32_t, or
// int64_t when a value does not fit in 32 bits.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ConvertDps2CArray
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: ConvertDps2CArray <profiles folder> <output folder>");
                return 2;
            }
            try
            {
                Directory.CreateDirectory(args[1]);
                foreach (var preset in new[] { "A", "B", "C", "D" })
                {
                    var body = new StringBuilder();
                    var wide = false;
                    var count = 0;
                    foreach (var ext in new[] { ".bgva", ".bswt" })
                    {
                        var fixedPart = false;
                        var line = "";
                        foreach (var raw in File.ReadAllLines(Path.Combine(args[0], preset + ext)))
                        {
                            var text = raw.Trim();
                            long value;
                            if (text.StartsWith("Fixed-", StringComparison.OrdinalIgnoreCase))
                            {
                                fixedPart = true;
                            }
                            else if (!fixedPart || text.Length == 0)
                            {
                            }
                            else if (long.TryParse(text, out value))
                            {
                                wide |= value < int.MinValue || value > int.MaxValue;
                                line += " " + value + ",";
                                count++;
                            }
                            else
                            {
                                if (line.Length > 0)
                                {
                                    body.AppendLine(line);
                                }
                                line = "    /* " + preset + ext + " " + text + " */";
                            }
                        }
                        if (!fixedPart)
                        {
                            throw new FormatException(preset + ext + " has no fixed-point part");
                        }
                        body.AppendLine(line);
                    }
                    File.WriteAllText(Path.Combine(args[1], preset + ".c"),
                        "/* Preset " + preset + ": fixed-point DPS words from " + preset + ".bgva and " + preset + ".bswt */\n" +
                        "#include <stdint.h>\n\n" +
                        "const " + (wide ? "int64_t" : "int32_t") + " dps_preset_" + preset + "[" + count + "] = {\n" +
                        body.ToString().Replace("\r\n", "\n") + "};\n");
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("ConvertDps2CArray: " + e.Message);
                return 1;
            }
            return 0;
        }
    }
}
