namespace Terminal.Properties {
    
    
    /// <summary>
    /// Strongly typed access to the strings and images in Resources.resx.
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Terminal.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static string PortButtonNameOpen { get { return ResourceManager.GetString("PortButtonNameOpen"); } }
        
        internal static string PortButtonNameClose { get { return ResourceManager.GetString("PortButtonNameClose"); } }
        
        internal static string LoggingStart { get { return ResourceManager.GetString("LoggingStart"); } }
        
        internal static string LoggingStop { get { return ResourceManager.GetString("LoggingStop"); } }
        
        internal static global::System.Drawing.Bitmap close_button1 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("close_button1"); } }
        
        internal static global::System.Drawing.Bitmap open3 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("open3"); } }
        
        internal static global::System.Drawing.Bitmap green_button { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("green_button"); } }
        
        internal static global::System.Drawing.Bitmap red_button2 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("red_button2"); } }
        
        internal static global::System.Drawing.Bitmap close_find { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("close_find"); } }
        
        internal static global::System.Drawing.Bitmap arrow_down_green { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("arrow_down_green"); } }
        
        internal static global::System.Drawing.Bitmap arrow_up_green { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("arrow_up_green"); } }
        
        internal static global::System.Drawing.Bitmap highlight { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("highlight"); } }
        
        internal static global::System.Drawing.Bitmap plus_2 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("plus_2"); } }
    }
}
