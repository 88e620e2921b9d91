/*
 * Builds a small tagged file at the path given as the first argument, prints what the readers
 * return for it, then renames one value, tag and element and prints the file.
 */
using System;
using System.IO;
namespace SinFile2
{
    class Program
    {
        static void Main(string[] args)
        {
            // With no argument this throws IndexOutOfRangeException.
            string sinPath = args[0];
            // Passing true starts a new file and false appends, so the file holds three lines such
            // as "[user]name:Tom;".
            FileOpeare.CreateSin(sinPath, "user", "name", "Tom", true);
            FileOpeare.CreateSin(sinPath, "user", "age", "18", false);
            FileOpeare.CreateSin(sinPath, "city", "name", "Beijing", false);
            Console.WriteLine("GetTagContent(user): " + string.Join(" ", TagMain.GetTagContent(sinPath, "user")));
            Console.WriteLine("GetNoTagContent(user): " + string.Join(" ", TagMain.GetNoTagContent(sinPath, "user")));
            Console.WriteLine("GetValue(user, name): " + string.Join(" ", ValueMain.GetValue(sinPath, "user", "name")));
            // The arguments are tag, element, old value and new value, so "[user]age:18;" becomes
            // "[user]age:19;".
            ValueMain.SetValue(sinPath, "user", "age", "18", "19");
            TagMain.SetTag(sinPath, "name", "Beijing", "city", "town");
            ElementMain.SetElement(sinPath, "user", "Tom", "name", "nick");
            Console.WriteLine("File after SetValue, SetTag and SetElement:");
            Console.Write(File.ReadAllText(sinPath));
        }
    }
}
