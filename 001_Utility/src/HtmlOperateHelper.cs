/*
 * Builds the path of the pics folder under the application's startup directory; it does not create
 * the folder.
 */
using System.IO;
using System.Windows.Forms;

namespace Utility
{
    public static class HtmlOperateHelper
    {
        /// <summary>
        /// 本地图片目录
        /// </summary>
        public static string GetPicBaseLoaction()
        {
            return Path.Combine(Application.StartupPath, "pics");
        }
    }
}
