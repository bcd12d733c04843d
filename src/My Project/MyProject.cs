/*
 * Keeps one Computer object built on first use of the class, so every read of Computer returns
 * that same instance.
 */
namespace 谷歌权重批量查询工具.My
{
    /// <summary>
    /// 与 VB 的 My 命名空间相同：My.MyProject.Computer 提供文件系统等。
    /// </summary>
    internal static class MyProject
    {
        private static readonly Microsoft.VisualBasic.Devices.Computer m_Computer = new Microsoft.VisualBasic.Devices.Computer();

        internal static Microsoft.VisualBasic.Devices.Computer Computer
        {
            get
            {
                return m_Computer;
            }
        }
    }
}
