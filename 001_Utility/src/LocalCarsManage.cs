/*
 * Reads and writes per-user text files and one JSON car list in a datas folder under the startup
 * path. User text uses GBK, while the car list uses Global's JSON helpers and File's default
 * encoding. Each method catches its own exceptions: reads return null whether the file is missing
 * or reading fails, and saves report nothing to the caller, with only the user-text save logging
 * the error.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
namespace Utility
{
    //本地车源
    public class LocalCarsManage
    {

        /// <summary>
        /// Runs once before first use, building the folder path and creating the folder so later
        /// calls find it.
        /// </summary>
        static LocalCarsManage()
        {
            root = Application.StartupPath + "\\datas\\";
            if (!Directory.Exists(root)) Directory.CreateDirectory(root);
        }
        public static readonly string root;

        public static void SaveDataToLocal(string userName, string res)
        {
            try
            {
                // Created again here in case the folder was removed after the static constructor
                // ran.
                if (!Directory.Exists(root)) Directory.CreateDirectory(root);
                using (FileStream st = new FileStream(Path.Combine(root, userName), FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read))
                {
                    // OpenOrCreate keeps any existing bytes, so truncating first stops a shorter
                    // save from leaving old text at its end.
                    st.SetLength(0);
                    byte[] buf = Encoding.GetEncoding("gbk").GetBytes(res);
                    st.Write(buf, 0, buf.Length);
                    st.Flush();
                }
            }
            catch (Exception ex)
            {
                Log.Error(typeof(LocalCarsManage), ex);
            }
        }
        public static string GetDataFromLocal(string userName)
        {
            try
            {
                string fileName = Path.Combine(root, userName);
                if (!File.Exists(fileName)) return null;
                string txt = File.ReadAllText(fileName, Encoding.GetEncoding("gbk"));
                return txt;
            }
            catch
            {
                return null;
            }
        }


        public static List<Car> GetBCarSourceFromLocal()
        {
            try
            {
                string fileName = Path.Combine(root, "BCarSource");
                if (!File.Exists(fileName)) return null;
                string txt = File.ReadAllText(fileName);
                List<Car> lst = Global.FromJsonTo<List<Car>>(txt);
                return lst;
            }
            catch
            {
                return null;
            }
        }

        public static void SaveBCarSource(List<Car> lst)
        {
            try
            {
                string json = Global.ToJsJson(lst);
                if (!Directory.Exists(root)) Directory.CreateDirectory(root);
                File.WriteAllText(Path.Combine(root, "BCarSource"), json);
            }
            catch
            {
            }
        }
    }
}
