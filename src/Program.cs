using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ansitoutf8core
{
    class Program
    {
        static List<string> strs = new List<string>();
        static void Main(string[] args)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            try
            {
                DirectoryInfo dir = new DirectoryInfo(@"C:\ProgramData\Autodesk\Revit\Addins");
                bianli(dir, "BuildModel");
            }
            catch (Exception)
            {

                // Rethrowing keeps the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// 遍历文件夹里找到制定文件名的文件
        /// </summary>
        /// <param name="dir">遍历的目标文件夹</param>
        /// <param name="str">制定文件名子字符串</param>
        static void bianli(DirectoryInfo dir, string str)
        {
            FileInfo[] files = dir.GetFiles();  //遍历文件夹
            foreach (FileInfo file in files)
            {
                // The text may appear anywhere in the file name; the comparison is case-sensitive
                // and uses the current culture.
                var r = file.Name.IndexOf(str);
                if (r >= 0)
                {
                    WriterFile(file.FullName);
                }
            }

            DirectoryInfo[] directory = dir.GetDirectories(); //获取文件夹下所有的目录
            foreach (DirectoryInfo d in directory)
            {
                // Every subfolder is visited depth-first; an unreadable folder throws and ends the
                // whole run.
                bianli(d, str);
            }
        }

        /// <summary>
        /// 把文件从ANSI编码转换为UTF8编码
        /// </summary>
        static void WriterFile(string tmpPath)
        {
            using StreamReader sr = new StreamReader(tmpPath, Encoding.GetEncoding("gb2312"));
            string tmpStr = sr.ReadToEnd();
            sr.Close();
            if (tmpStr.IndexOf('\0') >= 0) return; // a NUL marks a binary file (a library, say): leave it as it is
            // The reader must be closed before the same file is reopened for writing.
            using FileStream fileStreamWrite = new FileStream(tmpPath, FileMode.Create, FileAccess.Write);
            // Encoding.UTF8 writes a byte order mark at the start of the file.
            using StreamWriter sw = new StreamWriter(fileStreamWrite, Encoding.UTF8);
            sw.Write(tmpStr);
            sw.Close();
        }
    }
}
