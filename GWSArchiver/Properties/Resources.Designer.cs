using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace GWSArchiver.Properties
{
    [DebuggerNonUserCode()]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    var temp = new ResourceManager("GWSArchiver.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Icon COMPUTER
        {
            get { return (Icon)(ResourceManager.GetObject("COMPUTER", resourceCulture)); }
        }

        internal static Icon Folder
        {
            get { return (Icon)(ResourceManager.GetObject("Folder", resourceCulture)); }
        }

        internal static Icon Groove
        {
            get { return (Icon)(ResourceManager.GetObject("Groove", resourceCulture)); }
        }

        internal static Bitmap Groove1
        {
            get { return (Bitmap)(ResourceManager.GetObject("Groove1", resourceCulture)); }
        }

        internal static Bitmap Groove2
        {
            get { return (Bitmap)(ResourceManager.GetObject("Groove2", resourceCulture)); }
        }

        internal static Icon MAIL
        {
            get { return (Icon)(ResourceManager.GetObject("MAIL", resourceCulture)); }
        }

        internal static Icon ModifiedTelespace
        {
            get { return (Icon)(ResourceManager.GetObject("ModifiedTelespace", resourceCulture)); }
        }

        internal static Icon OFFLINE
        {
            get { return (Icon)(ResourceManager.GetObject("OFFLINE", resourceCulture)); }
        }

        internal static Icon ONLINE
        {
            get { return (Icon)(ResourceManager.GetObject("ONLINE", resourceCulture)); }
        }

        internal static Icon OnLineBusy
        {
            get { return (Icon)(ResourceManager.GetObject("OnLineBusy", resourceCulture)); }
        }

        internal static Icon OnLineIdle
        {
            get { return (Icon)(ResourceManager.GetObject("OnLineIdle", resourceCulture)); }
        }

        internal static Icon PersonalContact
        {
            get { return (Icon)(ResourceManager.GetObject("PersonalContact", resourceCulture)); }
        }

        internal static Icon SpaceSelector
        {
            get { return (Icon)(ResourceManager.GetObject("SpaceSelector", resourceCulture)); }
        }

        internal static Icon TOOLICON
        {
            get { return (Icon)(ResourceManager.GetObject("TOOLICON", resourceCulture)); }
        }

        internal static Icon UMT1ico
        {
            get { return (Icon)(ResourceManager.GetObject("UMT1ico", resourceCulture)); }
        }

        internal static Bitmap cymevia
        {
            get { return (Bitmap)(ResourceManager.GetObject("cymevia", resourceCulture)); }
        }

        internal static Bitmap cymevia2
        {
            get { return (Bitmap)(ResourceManager.GetObject("cymevia2", resourceCulture)); }
        }

        internal static Icon WSS
        {
            get { return (Icon)(ResourceManager.GetObject("WSS", resourceCulture)); }
        }
    }
}
