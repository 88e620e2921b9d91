/*
 * Renames the element of one tag/element/value record by rewriting the whole file. It builds the
 * exact old and new record text, reads the file as UTF-8, replaces every occurrence and writes the
 * result back over the file. A missing file is left alone and nothing happens.
 */
using System;
using System.Text;
using System.IO;
namespace SinFile2
{
    public static class ElementMain
    {
        public static void SetElement(string sinPath, string tag, string value, string oldElement, string newElement)
        {
            if (!File.Exists(sinPath))
            {
                return;
            }
            string newContent;
            // For tag "a", oldElement "x" and value "1" this yields "[a]x:1;". The value must
            // match exactly, or nothing is replaced.
            StringBuilder oldStr = new StringBuilder();
            oldStr.Append("[");
            oldStr.Append(tag);
            oldStr.Append("]");
            oldStr.Append(oldElement);
            oldStr.Append(":");
            oldStr.Append(value);
            oldStr.Append(";");
            StringBuilder newStr = new StringBuilder();
            newStr.Append("[");
            newStr.Append(tag);
            newStr.Append("]");
            newStr.Append(newElement);
            newStr.Append(":");
            newStr.Append(value);
            newStr.Append(";");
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
