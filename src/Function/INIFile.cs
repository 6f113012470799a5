/*
 * Reads and writes key=value pairs in sections of Set.ini under Local.Path. It loads the whole
 * file as lines and locates the key with Find; a write then rewrites the whole file. A static lock
 * serialises every read and write in the process, across all INIFile instances.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using QuadeZo.Static;

namespace QuadeZo.Function
{
    /// <summary>
    /// 读写程序目录下的 Set.ini
    /// </summary>
    public class INIFile
    {
        private static readonly object Lock = new object();

        private string FileName
        {
            get { return Path.Combine(Local.Path, "Set.ini"); }
        }

        /// <summary>
        /// 读取，不存在返回空串
        /// </summary>
        public string IniReadValue(string Section, string Key)
        {
            lock (Lock)
            {
                List<string> Lines = ReadLines();
                int i = Find(Lines, Section, Key);
                if (i < 0) return "";
                // The value is everything after the first '=', so a Base64 value keeps its
                // padding: "6=QUJD==" gives "QUJD==".
                return Lines[i].Substring(Lines[i].IndexOf('=') + 1);
            }
        }

        public void IniWriteValue(string Section, string Key, string Value)
        {
            lock (Lock)
            {
                List<string> Lines = ReadLines();
                int i = Find(Lines, Section, Key);
                // An existing key is rewritten in place and loses any former indentation.
                if (i >= 0) Lines[i] = Key + "=" + Value;
                else
                {
                    int s = Lines.IndexOf("[" + Section + "]");
                    if (s < 0)
                    {
                        Lines.Add("[" + Section + "]");
                        s = Lines.Count - 1;
                    }
                    // A new key goes right after its section header, or after a header appended at
                    // the end when the section is missing; a missing file therefore becomes a
                    // two-line file.
                    Lines.Insert(s + 1, Key + "=" + Value);
                }
                File.WriteAllLines(FileName, Lines.ToArray(), Encoding.UTF8);
            }
        }

        private List<string> ReadLines()
        {
            if (!File.Exists(FileName)) return new List<string>();
            return new List<string>(File.ReadAllLines(FileName, Encoding.UTF8));
        }

        /// <summary>
        /// 键所在行，没有返回-1
        /// </summary>
        private int Find(List<string> Lines, string Section, string Key)
        {
            bool In = false;
            for (int i = 0; i < Lines.Count; i++)
            {
                string l = Lines[i].Trim();
                // Every header resets In, so a key is matched only between its own section header
                // and the next header; lines before the first header never match.
                if (l.StartsWith("[")) In = l == "[" + Section + "]";
                else if (In && l.StartsWith(Key + "=")) return i;
            }
            return -1;
        }
    }
}
