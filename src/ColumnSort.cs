/*
 * Orders two ListView rows by the text of the column given to the constructor: numerically when
 * both texts are numeric, otherwise as strings, with the sign flipped unless bAscending is set.
 */
using System.Collections;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace 谷歌权重批量查询工具
{
    /// <summary>
    /// 按列排序：两边都是数字时按数值比较（编号、DA值、PA值），否则按文本比较
    /// </summary>
    public class ColumnSort : IComparer
    {
        private int m_Column;
        /// <summary>
        /// Defaults to false, so a new sorter sorts descending.
        /// </summary>
        public bool bAscending;

        public ColumnSort(int column)
        {
            m_Column = column;
        }

        public int Compare(object x, object y)
        {
            string a = ((ListViewItem)x).SubItems[m_Column].Text;
            string b = ((ListViewItem)y).SubItems[m_Column].Text;
            int result;
            // A pair like "45" and "--" falls back to string comparison.
            if (Information.IsNumeric(a) && Information.IsNumeric(b))
                result = Conversions.ToDouble(a).CompareTo(Conversions.ToDouble(b));
            else
                result = string.Compare(a, b);
            // bAscending 为 False 时反过来，即降序
            return (bAscending ? result : -result);
        }
    }
}
