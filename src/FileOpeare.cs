/*
 * Writes one record line of the form "[tag]element:value;" to a UTF-8 file, either starting a
 * fresh file or adding to its end.
 */
using System;
using System.Text;
using System.IO;
namespace SinFile2
{
    public static class FileOpeare
    {
        public static void CreateSin(string sinPath,string tag, string element, string value,bool isCreate)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[");
            sb.Append(tag);
            sb.Append("]");
            sb.Append(element);
            sb.Append(":");
            sb.Append(value);
            sb.Append(";");
            // The newline ends each record so that line-by-line readers see one record per line.
            sb.Append(Environment.NewLine);
            FileMode mode;
            // With isCreate true, any existing file is truncated; otherwise Append opens the file
            // at its end, or creates it if missing.
            if (isCreate)
            {
                mode = FileMode.Create;
            }
            else
            {
                mode = FileMode.Append;
            }
            using (FileStream fs = new FileStream(sinPath, mode, FileAccess.Write, FileShare.ReadWrite))
            {
                using (StreamWriter sw = new StreamWriter(fs, Encoding.UTF8))
                {
                    sw.Write(sb.ToString());

                }
            }
        }
    }
}
