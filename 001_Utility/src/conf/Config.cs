/*
 * Reads text files shipped beside the assembly; AppConfig rereads AppConfig.config on every
 * access.
 */
using System;
using System.IO;

namespace conf
{
    /// <summary>
    /// 随程序发布的配置文件，放在程序集旁边
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// 配置文件(app.config格式)的内容
        /// </summary>
        public static string AppConfig
        {
            get { return ReadFile("AppConfig.config"); }
        }

        /// <summary>
        /// 读取程序集旁边的文件
        /// </summary>
        public static string ReadFile(string name)
        {
            // CodeBase is a URI, so it is converted to a local path. This finds the DLL's folder
            // regardless of the current directory.
            var dir = Path.GetDirectoryName(new Uri(typeof(Config).Assembly.CodeBase).LocalPath);
            return File.ReadAllText(Path.Combine(dir, name));
        }
    }
}
