/*
 * Queries and renames records by tag. GetTagContent scans the file line by line and keeps lines
 * containing "[tag]". GetNoTagContent builds on it by cutting the bracketed tag out of each kept
 * line. SetTag rewrites the whole file by text replacement. A missing file yields a one-item list
 * holding a fixed message instead of an exception, and GetNoTagContent checks for that exact
 * string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
namespace SinFile2
{
    public static class TagMain
    {
        public static List<string> GetTagContent(string sinPath,string tag)
        {
            if (!File.Exists(sinPath))
            {
                return new List<string>() { "很抱歉，您指定的文件并不存在" };
            }
            List<string> strTable = new List<string>();
            // FileShare.ReadWrite lets this read proceed while another stream has the file open
            // for writing.
            using (FileStream fs = new FileStream(sinPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                {
                    string tempStr;
                    while ((tempStr = sr.ReadLine()) != null)
                    {

                        if (tempStr.Contains("[" + tag + "]"))
                        {
                            strTable.Add(tempStr);
                        }
                    }
                }
            }
            return strTable;
        }
        public static List<string> GetNoTagContent(string sinPath, string tag)
        {
            List<string> strTage = GetTagContent(sinPath, tag);
            if(strTage.Count > 0 && strTage[0]== "很抱歉，您指定的文件并不存在")
            {
                return new List<string>() { "很抱歉，您指定的文件并不存在" };
            }
            List<string> contentStr = new List<string>();
            // Walks from the last line back, so output comes out in reverse file order: lines
            // "[a]x:1;" then "[a]y:2;" give "y:2;" then "x:1;".
            for (int i = strTage.Count - 1; i >= 0; i--)
            {
                int iIndex = strTage[i].IndexOf("[");
                if (iIndex == -1)
                {
                    break;
                }
                int jIndex = strTage[i].IndexOf("]");
                if (jIndex == -1)
                {
                    break;
                }
                // Removes everything from the first '[' through the first ']' inclusive and keeps
                // the rest of the line.
                contentStr.Add(strTage[i].Remove(iIndex, jIndex - iIndex + 1));
                strTage.RemoveAt(i);
            }
            return contentStr;
        }
        public static void SetTag(string sinPath, string element, string value,string oldTag,string newTag)
        {
            if (!File.Exists(sinPath))
            {
                return;
            }
            string newContent;
            // Like the element and value setters, this replaces every exact
            // "[oldTag]element:value;" occurrence in the file, then overwrites the file as UTF-8.
            StringBuilder oldStr = new StringBuilder();
            oldStr.Append("[");
            oldStr.Append(oldTag);
            oldStr.Append("]");
            oldStr.Append(element);
            oldStr.Append(":");
            oldStr.Append(value);
            oldStr.Append(";");
            StringBuilder newStr = new StringBuilder();
            newStr.Append("[");
            newStr.Append(newTag);
            newStr.Append("]");
            newStr.Append(element);
            newStr.Append(":");
            newStr.Append(value);
            newStr.Append(";");
            using (StreamReader sr = new StreamReader(sinPath, Encoding.UTF8))
            {
                newContent = sr.ReadToEnd().Replace(oldStr.ToString(),newStr.ToString());
            }
            using (StreamWriter sw = new StreamWriter(sinPath, false, Encoding.UTF8))
            {
                sw.Write(newContent);
            }
        }
    }
}
