namespace DXModInstall.Properties
{
    /// <summary>
    /// 强类型资源类，用于查找本地化的字符串等。
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("DXModInstall.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static byte[] CPKPack
        {
            get { return (byte[])ResourceManager.GetObject("CPKPack"); }
        }

        internal static byte[] dll_7z
        {
            get { return (byte[])ResourceManager.GetObject("dll_7z"); }
        }

        internal static byte[] exe_7z
        {
            get { return (byte[])ResourceManager.GetObject("exe_7z"); }
        }
    }
}
