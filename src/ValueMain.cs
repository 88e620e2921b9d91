/*
 * Reads and changes record values. GetValue scans the file line by line, keeps lines containing
 * the "[tag]element:" prefix, and strips that prefix and the semicolons to leave the value.
 * SetValue swaps one exact old value for a new one across the whole file and writes it back.
 * GetValue reports a missing file, or any exception while reading, as a one-item list of text
 * rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

//【修改标签属性的属性值】

namespace SinFile2
{
    public static class ValueMain
    {
        public static List<string> GetValue(string sinPath,string tag,string element)
        {
            if (!File.Exists(sinPath))
            {
                return new List<string>() { "很抱歉，您指定的文件并不存在" };
            }
            try
            {
                List<string> eleValue= new List<string>();
                using (FileStream fs = new FileStream(sinPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                    {
                        StringBuilder prefixStr = new StringBuilder();
                        prefixStr.Append("[");
                        prefixStr.Append(tag);
                        prefixStr.Append("]");
                        prefixStr.Append(element);
                        prefixStr.Append(":");
                        string tempStr;
                        while ((tempStr = sr.ReadLine()) != null)
                        {
                            if (tempStr.Contains(prefixStr.ToString()))
                            {
                                // For "[a]x:1;" and prefix "[a]x:", this gives "1"; every ';' in
                                // the line is removed, not only the last one.
                                eleValue.Add(tempStr.Replace(prefixStr.ToString(), null).Replace(";", null));
                            }
                        }
                    }
                }
                return eleValue;
            }
            catch (Exception e)
            {
                // The exception message becomes the only list item, so callers receive a list on
                // both success and failure.
                return new List<string>() { e.Message };
            }
        }
        public static void SetValue(string sinPath, string tag, string element, string oldValue, string newValue)
        {
            if (!File.Exists(sinPath))
            {
                return;
            }
            string newContent;
            StringBuilder oldStr = new StringBuilder();
            oldStr.Append("[");
            oldStr.Append(tag);
            oldStr.Append("]");
            oldStr.Append(element);
            oldStr.Append(":");
            oldStr.Append(oldValue);
            oldStr.Append(";");
            StringBuilder newStr = new StringBuilder();
            newStr.Append("[");
            newStr.Append(tag);
            newStr.Append("]");
            newStr.Append(element);
            newStr.Append(":");
            newStr.Append(newValue);
            newStr.Append(";");
            // The whole file is read and the reader closed before the writer opens it, because a
            // StreamWriter with append false empties the file when it opens.
            using (StreamReader sr = new StreamReader(sinPath, Encoding.UTF8))
            {
                newContent = sr.ReadToEnd().Replace(oldStr.ToString(), newStr.ToString());
            }
            using (StreamWriter sw = new StreamWriter(sinPath, false, Encoding.UTF8))
            {
                sw.Write(newContent);

            }
        }
    }

}
