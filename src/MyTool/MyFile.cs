/*
 * File helpers for reading configuration text, writing text and binary files, logging and folder
 * work. ReadLines does the line reading behind the sectioned config reader, while the flat
 * key=value reader parses its own lines. These readers turn any exception into null but give an
 * empty result for a missing file. ReadFile returns null for a missing file, and ReadFile,
 * ReadBytes and the writers let other exceptions propagate. Text is read with Encoding.Default,
 * whose meaning depends on the runtime, and SaveMapToFile writes UTF-8.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace MyTool
{
    public class MyFile
    {
        /// <summary>
        /// Reads an INI-like file in which a "[Name]" line opens a section and "key=value" lines
        /// fill it. Lines starting with "//" and blank lines are dropped. Pairs before the first
        /// header are ignored. A repeated header reuses its section, and the first value of a key
        /// in a section wins. A read error gives null.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> ReadKeyDicValuesFromConfig(string path)
        {
            // ReadLines has already removed "//" lines and blank lines. A read error gives null,
            // and a missing file gives an empty list and so an empty map.
            var lines = ReadLines(path, "//");
            if (lines == null) return null;
            //设备组匹配
            var deviceRegex = new Regex(@"^\[([\w]+)\]$");
            //属性
            var attrRegex = new Regex(@"([\w]+)=(.*)$");
            string curDeviceKey = null;
            var haveTopLine = false;
            Dictionary<string, Dictionary<string, string>> map =
                new Dictionary<string, Dictionary<string, string>>();

            for (var i = 0; i < lines.Count; i++)
            {
                // Only a whole line of word characters in brackets opens a section, so " [a]" or
                // "[a b]" does not.
                if (deviceRegex.IsMatch(lines[i]))
                {
                    haveTopLine = true;
                    curDeviceKey = deviceRegex.Match(lines[i]).Groups[1].Value;
                    if (!map.ContainsKey(curDeviceKey))
                    {
                        map.Add(curDeviceKey, new Dictionary<string, string>());
                    }
                }
                else
                {
                    // attrRegex is not anchored at the start, so the key is the word run directly
                    // before '=' at the leftmost place a match begins. "x.y=1" gives key "y", and
                    // "a=b=c" gives key "a" with value "b=c".
                    if (haveTopLine && attrRegex.IsMatch(lines[i]))
                    {
                        var ms = attrRegex.Match(lines[i]).Groups;
                        // The first value for a key in a section is kept, and later ones are
                        // ignored.
                        if (!map[curDeviceKey].ContainsKey(ms[1].Value))
                        {
                            map[curDeviceKey].Add(ms[1].Value, ms[2].Value);
                        }
                    }
                }
            }

            return map;
        }
        /// <summary>
        /// 读取=号的kv文件
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static Dictionary<string, string> ReadKeyValuesFromConfig(string path)
        {
            // A missing file gives an empty dictionary, and any read error gives null.
            var dic = new Dictionary<string, string>();
            try
            {
                if (System.IO.File.Exists(path))
                {
                    using System.IO.StreamReader reader = new System.IO.StreamReader(path, System.Text.Encoding.Default);
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Any line with '=' that does not begin with "//" counts. Nothing is
                        // trimmed, so " a=1" has key " a".
                        if (!line.StartsWith("//") && line.IndexOf('=') >= 0)
                        {
                            var keyValueStr = line.Split('=');
                            // The key is the text before the first '=' and the value is everything
                            // after it, e.g. "a=b=c" gives "a" and "b=c". A line "=x" gives an
                            // empty key.
                            string value = line.Substring(line.IndexOf('=') + 1);
                            // Unlike the sectioned reader, a repeated key takes the last value.
                            if (dic.ContainsKey(keyValueStr[0]))
                            {
                                dic[keyValueStr[0]] = value;
                            }
                            else
                            {
                                dic.Add(keyValueStr[0], value);
                            }
                        }
                    }
                }

            }
            catch (Exception)
            {
                return null;
            }
            return dic;
        }
        /// <summary>
        /// 每行读一行
        /// </summary>
        /// <param name="path"></param>
        /// <param name="noteFlag">起始为这个头的行不需要</param>
        /// <param name="noBlankLine">是否去掉空行</param>
        /// <returns></returns>
        public static List<string> ReadLines(string path, string noteFlag = null, bool noBlankLine = true)
        {
            var lines = new List<string>();
            try
            {
                // A missing file leaves the list empty; only an exception yields null.
                if (File.Exists(path))
                {
                    using System.IO.StreamReader reader = new System.IO.StreamReader(path, System.Text.Encoding.Default);
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // noteFlag is checked on the raw line, so an indented comment is kept,
                        // while the blank test trims first.
                        if (noteFlag != null && line.StartsWith(noteFlag)) continue;
                        if (noBlankLine && line.Trim().Length == 0) continue;
                        lines.Add(line);
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
            return lines;
        }

        public static void openFolder(string path)
        {
            // Starts Windows Explorer on the path and returns without waiting.
            Process.Start("explorer.exe", path);
        }

        // 将文本写入相应的文件
        public static void Write(string path, string txt, bool append, Encoding encoding)
        {
            // With append false the file is truncated or created, and with true text is added to
            // its end. The folder must already exist.
            var writer = new StreamWriter(path, append, encoding);
            writer.Write(txt);
            writer.Flush();
            writer.Close();
        }


        public static void CreateFolderIfNotExists(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
        public static void WriteLog(string msg)
        {
            // Appends to log.txt in the working directory, one line per call: local time, ">>",
            // the message and CRLF.
            Write("log.txt", DateTime.Now.ToString() + ">>" + msg + "\r\n", true, Encoding.Default);
        }
        public static string ReadFile(string path, Encoding encoding = null)
        {
            // A null encoding falls back to Encoding.Default; a null path or a missing file gives
            // null.
            encoding = encoding == null ? Encoding.Default : encoding;
            if (path != null && File.Exists(path))
            {
                using var reader = new StreamReader(path, encoding);
                return reader.ReadToEnd();
            }
            return null;
        }




        public static string ReplaceFileNameSpecailChar(string fileName, string replaceChar = "_")
        {
            if (fileName == null || replaceChar == null)
            {
                return fileName;
            }
            // Each of : ; / \ | , * ? " < > becomes replaceChar, e.g. "a:b?c" gives "a_b_c".
            Regex regex = new Regex(@"\:|\;|\/|\\|\||\,|\*|\?|\""|\<|\>");
            return regex.Replace(fileName, replaceChar);
        }
        public static bool IsExist(string fileName)
        {
            if (fileName == null)
            {
                return false;
            }
            // File.Exists is false for a directory, so a folder path also gives false.
            return File.Exists(fileName);
        }
        public static void SaveMapToFile(Dictionary<string, string> map, string fileName)
        {
            if (map == null || fileName == null)
            {
                return;
            }
            // Writes one key=value line ending in CRLF per entry, in dictionary order, overwriting
            // the file. ReadKeyValuesFromConfig reads this format back.
            StringBuilder sb = new StringBuilder();
            var chSpecEqual = "=";
            var chSpecLine = "\r\n";
            foreach (var key in map.Keys)
            {
                sb.Append(key);
                sb.Append(chSpecEqual);
                sb.Append(map[key]);
                sb.Append(chSpecLine);
            }
            Write(fileName, sb.ToString(), false, Encoding.UTF8);
        }

        public static void Delete(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        public static void CopyDirectory(string srcdir, string dstdir, bool overwrite = false)
        {
            // Creates the target tree as it goes. With overwrite false, File.Copy throws when a
            // target file already exists. The files of a folder are copied before its subfolders.
            if (!Directory.Exists(dstdir)) Directory.CreateDirectory(dstdir);
            foreach (string file in Directory.GetFiles(srcdir))
            {
                File.Copy(file, Path.Combine(dstdir, Path.GetFileName(file)), overwrite);
            }

            foreach (string folder in Directory.GetDirectories(srcdir))
            {
                CopyDirectory(folder, Path.Combine(dstdir, Path.GetFileName(folder)), overwrite);
            }
        }




        /// <summary>
        /// 读取二进制文件
        /// </summary>
        /// <param name="filename">文件名</param>
        /// <returns></returns>
        public static byte[] ReadBytes(string filename)
        {
            using FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            using BinaryReader r = new BinaryReader(fs);
            long fileLength = fs.Length;
            // BinaryReader.ReadBytes takes an Int32 count, so longer files are refused rather than
            // cut short. A missing file already throws in the FileStream constructor.
            if (fileLength > Int32.MaxValue)
            {
                throw new Exception("File length is too long,please use other method to read!");
            }
            else
            {
                return r.ReadBytes((Int32)fileLength);
            }
        }
        /// <summary>
        /// 写二进制文件
        /// </summary>
        /// <param name="filename">文件名</param>
        /// <param name="bytes">字节集</param>
        public static void Write(string filename, byte[] bytes)
        {
            // FileMode.Create truncates an existing file or makes a new one.
            FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write);
            BinaryWriter w = new BinaryWriter(fs);
            w.Write(bytes);
            w.Close();
            fs.Close();
        }



    }
}
