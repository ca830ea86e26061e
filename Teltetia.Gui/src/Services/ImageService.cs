using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Teltetia.Devices;

namespace Teltetia.Gui.Services
{
    /// <summary>
    /// Hands out the application's images (bitmaps, png files and icons), which are embedded in
    /// the assembly under Resources/16x16, Resources/24x24 and Resources/44x44 by size, and keeps
    /// the shared 16x16 image list that tree and list views index into. Images are looked up by
    /// file name, e.g. "new.bmp"; a device type's image is named after the type, e.g. "MS1_16.bmp".
    /// </summary>
    public static class ImageService
    {
        private const string ResourcePrefix = "Teltetia.Gui.Resources._16x16.";
        private const string ResourcePrefix24x24 = "Teltetia.Gui.Resources._24x24.";
        private const string ResourcePrefix44x44 = "Teltetia.Gui.Resources._44x44.";
        private const string PlaceholderImage = "placeholder.bmp";

        private static ImageList imageList16x16;

        /// <summary>
        /// Colour that toolbar and menu images treat as transparent.
        /// </summary>
        public static Color TransparentColour
        {
            get { return Color.Magenta; }
        }

        /// <summary>
        /// Shared image list; GetImageIndex adds images to it on first use.
        /// </summary>
        public static ImageList ImageList16x16
        {
            get
            {
                if (imageList16x16 == null)
                {
                    InitialiseService();
                }
                return imageList16x16;
            }
        }

        public static void InitialiseService()
        {
            if (imageList16x16 == null)
            {
                imageList16x16 = new ImageList();
                imageList16x16.ColorDepth = ColorDepth.Depth32Bit;
                imageList16x16.ImageSize = new Size(16, 16);
                imageList16x16.TransparentColor = TransparentColour;
            }
        }

        public static void FinaliseService()
        {
            if (imageList16x16 != null)
            {
                imageList16x16.Dispose();
                imageList16x16 = null;
            }
        }

        /// <summary>
        /// A new bitmap of the named image (icons are converted), or null if there is no such image.
        /// </summary>
        public static Bitmap GetBitmap(string imageName)
        {
            return GetBitmap(ResourcePrefix, imageName);
        }

        public static Bitmap GetBitmap24x24(string imageName)
        {
            return GetBitmap(ResourcePrefix24x24, imageName);
        }

        public static Bitmap GetBitmap44x44(string imageName)
        {
            return GetBitmap(ResourcePrefix44x44, imageName);
        }

        private static Bitmap GetBitmap(string resourcePrefix, string imageName)
        {
            using (Stream stream = OpenImage(resourcePrefix, imageName))
            {
                if (stream == null)
                {
                    return null;
                }

                if (IsIcon(imageName))
                {
                    using (Icon icon = new Icon(stream))
                    {
                        return icon.ToBitmap();
                    }
                }

                // Copied so that the bitmap does not depend on the stream once it is closed.
                using (Image image = Image.FromStream(stream))
                {
                    return new Bitmap(image);
                }
            }
        }

        public static Bitmap GetBitmap(DeviceType deviceType)
        {
            return GetBitmap(GetDeviceImageName(deviceType));
        }

        /// <summary>
        /// A 16x16 icon made from the named image, with the given colour transparent.
        /// </summary>
        public static Icon GetIcon16x16(string imageName, Color transparentColour)
        {
            using (Bitmap bitmap = GetBitmap(imageName))
            {
                if (bitmap == null)
                {
                    return null;
                }

                using (Bitmap icon = new Bitmap(bitmap, new Size(16, 16)))
                {
                    icon.MakeTransparent(transparentColour);
                    return Icon.FromHandle(icon.GetHicon());
                }
            }
        }

        public static Icon GetIcon16x16(DeviceType deviceType, Color transparentColour)
        {
            return GetIcon16x16(GetDeviceImageName(deviceType), transparentColour);
        }

        /// <summary>
        /// The named icon, or null if there is no such icon.
        /// </summary>
        public static Icon GetIcon(string iconName)
        {
            using (Stream stream = OpenImage(iconName))
            {
                return stream == null ? null : new Icon(stream);
            }
        }

        /// <summary>
        /// The version of the named icon closest to the given size, or null if there is no such icon.
        /// </summary>
        public static Icon GetIcon(string iconName, Size size)
        {
            using (Stream stream = OpenImage(iconName))
            {
                return stream == null ? null : new Icon(stream, size);
            }
        }

        /// <summary>
        /// Index of the named image in ImageList16x16, or -1 if there is no such image.
        /// </summary>
        public static int GetImageIndex(string imageName)
        {
            ImageList list = ImageList16x16;
            lock (list)
            {
                int index = list.Images.IndexOfKey(imageName);
                if (index < 0)
                {
                    Bitmap bitmap = GetBitmap(imageName);
                    if (bitmap != null)
                    {
                        list.Images.Add(imageName, bitmap);
                        index = list.Images.IndexOfKey(imageName);
                    }
                }
                return index;
            }
        }

        public static int GetImageIndex(DeviceType deviceType)
        {
            return GetImageIndex(GetDeviceImageName(deviceType));
        }

        public static int GetUniverseImageIndex()
        {
            return GetImageIndex("universe.ico");
        }

        public static int GetWorldImageIndex()
        {
            return GetImageIndex("world.ico");
        }

        public static int GetFolderImageIndex()
        {
            return GetImageIndex("folder.ico");
        }

        public static int GetZoneImageIndex()
        {
            return GetImageIndex("zone_16.bmp");
        }

        public static int GetPageCodeImageIndex()
        {
            return GetImageIndex("pageCode_16.bmp");
        }

        public static int GetSchedulerImageIndex()
        {
            return GetImageIndex("scheduler_16.bmp");
        }

        public static int GetAudioFileImageIndex()
        {
            return GetImageIndex("wav_16.bmp");
        }

        public static int GetTTSTemplateImageIndex()
        {
            return GetImageIndex("TTSTemplates_16.bmp");
        }

        public static int GetVTPUsersImageIndex()
        {
            return GetImageIndex("users.bmp");
        }

        public static int GetVOIPImageIndex()
        {
            return GetImageIndex("voip_16.bmp");
        }

        public static int GetEmailNotificationImageIndex()
        {
            return GetImageIndex("emailNotification_16.bmp");
        }

        public static int GetPinGroupsImageIndex()
        {
            return GetImageIndex("pinGroups_16.bmp");
        }

        public static int GetAmpliferFailoverImageIndex()
        {
            return GetImageIndex("amplifierFailover_16.bmp");
        }

        /// <summary>
        /// A device type without an image of its own shows the placeholder image.
        /// </summary>
        private static string GetDeviceImageName(DeviceType deviceType)
        {
            string imageName = deviceType + "_16.bmp";
            return Assembly.GetExecutingAssembly().GetManifestResourceInfo(ResourcePrefix + imageName) != null ? imageName : PlaceholderImage;
        }

        private static Stream OpenImage(string imageName)
        {
            return OpenImage(ResourcePrefix, imageName);
        }

        private static Stream OpenImage(string resourcePrefix, string imageName)
        {
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(resourcePrefix + imageName);
        }

        private static bool IsIcon(string imageName)
        {
            return imageName.EndsWith(".ico", StringComparison.OrdinalIgnoreCase);
        }
    }
}
