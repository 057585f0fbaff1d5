/*
 * Declares two number kinds as an enum: whole numbers and fractional numbers, valued 0 and 1 by
 * default.
 */
#region
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Text;
#endregion
namespace UI.CustomControls
{
    public enum NumberType
    {
        /// <summary>
        /// 整数
        /// </summary>
        Interger,
        /// <summary>
        /// 小数
        /// </summary>
        Decimal
    }
}
