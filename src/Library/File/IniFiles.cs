/*
 * Reads and writes single keys in a [section] key=value text file, reloading the whole file on
 * every call. A missing file reads as empty, and WriteIni rewrites the full file as UTF-8 without
 * a byte order mark. Lines are trimmed before matching, and each line belongs to the nearest
 * header above it.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Library.File
{
    /// <summary>
    /// INI 配置文件读写（托管实现，格式同 Windows 的 [节] 键=值）
    /// </summary>
    public class IniFiles
    {
        private string path;

        public IniFiles(string iniPath)
        {
            path = iniPath;
        }

        /// <summary>
        /// 读取键值，节或键不存在时返回 null
        /// </summary>
        public string ReadIni(string section, string key)
        {
            string current = null;
            foreach (string line in ReadLines())
            {
                string s = line.Trim();
                if (s.StartsWith("[") && s.EndsWith("]"))
                {
                    current = s.Substring(1, s.Length - 2);
                }
                else if (current == section && s.IndexOf('=') > 0 && s.Substring(0, s.IndexOf('=')).Trim() == key)
                {
                    // The key is the trimmed text before the first '=' and the value is the
                    // trimmed rest, so "baud = 9600" reads as "9600". A line starting with '='
                    // never matches, and the first match in the file wins.
                    return s.Substring(s.IndexOf('=') + 1).Trim();
                }
            }
            return null;
        }

        /// <summary>
        /// 写入键值，节或键不存在时新建
        /// </summary>
        public void WriteIni(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            string current = null;
            // Holds one past the last line seen inside the target section, counting its header, so
            // an empty section gets the new key right after the header. A value of -1 means the
            // section was never found, and -2 means the key was replaced in place.
            int sectionEnd = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string s = lines[i].Trim();
                if (s.StartsWith("[") && s.EndsWith("]"))
                {
                    current = s.Substring(1, s.Length - 2);
                }
                else if (current == section && s.IndexOf('=') > 0 && s.Substring(0, s.IndexOf('=')).Trim() == key)
                {
                    lines[i] = key + "=" + value;
                    sectionEnd = -2;
                    break;
                }
                if (current == section)
                {
                    sectionEnd = i + 1;
                }
            }
            if (sectionEnd == -1)
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else if (sectionEnd >= 0)
            {
                // For example, the lines "[Serial]", "baud=9600", "[Other]" with a new key in
                // Serial give sectionEnd 2, so the key lands before "[Other]".
                lines.Insert(sectionEnd, key + "=" + value);
            }
            System.IO.File.WriteAllLines(path, lines.ToArray(), new UTF8Encoding(false));
        }

        private List<string> ReadLines()
        {
            if (!System.IO.File.Exists(path))
            {
                return new List<string>();
            }
            return new List<string>(System.IO.File.ReadAllLines(path, Encoding.UTF8));
        }
    }
}
