namespace BrariNor.Properties
{
    /// <summary>Zugriff auf die Bilder in Resources.resx (nur die, die das Add-In verwendet).</summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("BrariNor.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap timouploadcrmpng => (System.Drawing.Bitmap)ResourceManager.GetObject("timouploadcrmpng");

        internal static System.Drawing.Bitmap brarinorsearchpng => (System.Drawing.Bitmap)ResourceManager.GetObject("brarinorsearchpng");

        internal static System.Drawing.Bitmap brarinorsetuppng => (System.Drawing.Bitmap)ResourceManager.GetObject("brarinorsetuppng");

        internal static System.Drawing.Bitmap brarinorcalenderpng => (System.Drawing.Bitmap)ResourceManager.GetObject("brarinorcalenderpng");

        internal static System.Drawing.Bitmap brarinor_todo => (System.Drawing.Bitmap)ResourceManager.GetObject("brarinor_todo");

        internal static System.Drawing.Bitmap b_trash => (System.Drawing.Bitmap)ResourceManager.GetObject("b_trash");

        internal static System.Drawing.Bitmap b_reload => (System.Drawing.Bitmap)ResourceManager.GetObject("b_reload");
    }
}
