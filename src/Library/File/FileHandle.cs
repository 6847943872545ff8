/*
 * Thin wrappers over System.IO: a directory existence check, and an append that joins folder and
 * file name with Path.Combine first.
 */
using System.IO;

namespace Library.File
{
    /// <summary>
    /// 日志文件操作
    /// </summary>
    public class FileHandle
    {
        public static bool DirIsExists(string path)
        {
            return Directory.Exists(path);
        }

        /// <summary>
        /// 文件存在则追加，不存在则创建
        /// </summary>
        public void append(string path, string fileName, string text)
        {
            System.IO.File.AppendAllText(Path.Combine(path, fileName), text);
        }
    }
}
