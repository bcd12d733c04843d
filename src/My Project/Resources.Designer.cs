namespace 谷歌权重批量查询工具.My.Resources
{
    /// <summary>
    /// 一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode()]
    [System.Runtime.CompilerServices.CompilerGenerated()]
    internal static class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("谷歌权重批量查询工具.My_Project.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap bar1
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("bar1");
            }
        }

        internal static System.Drawing.Bitmap boot
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("boot");
            }
        }

        internal static System.Drawing.Bitmap guanbi
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("guanbi");
            }
        }

        internal static System.Drawing.Bitmap guanbi_1
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("guanbi_1");
            }
        }

        internal static System.Drawing.Bitmap mainbg
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("mainbg");
            }
        }

        internal static System.Drawing.Bitmap zuixiao
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("zuixiao");
            }
        }

        internal static System.Drawing.Bitmap zuixiao_1
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("zuixiao_1");
            }
        }
    }
}
