namespace homepage.Properties
{
    /// <summary>
    /// 强类型资源类：主窗口的菜单栏背景与按钮图片（占位图）
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("homepage.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap closeBG
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("closeBG", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap close
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("close", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap help1
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("help1", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap RTU2
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("RTU2", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap DTU
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("DTU", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap commu
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("commu", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap mini2
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("mini2", resourceCulture))); }
        }
    }
}
