namespace AssetTracker.Properties
{
    /// <summary>
    /// Strongly typed access to the images in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("AssetTracker.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap system
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("system"); }
        }

        internal static System.Drawing.Bitmap cam_32
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("cam_32"); }
        }

        internal static System.Drawing.Bitmap find
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("find"); }
        }

        internal static System.Drawing.Bitmap enlarge
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("enlarge"); }
        }

        internal static System.Drawing.Bitmap enlarge_re
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("enlarge_re"); }
        }
    }
}
