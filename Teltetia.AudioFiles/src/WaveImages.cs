using System.Windows.Forms;
using Teltetia.Resource;

namespace Teltetia.AudioFiles
{
    /// <summary>
    /// Images that are used to identify file type.
    /// </summary>
    public class WaveImages
    {
        /// <summary>
        /// Constant based index to the file image.
        /// </summary>
        public const int FileImage = 0;
        /// <summary>
        /// Base base index to the folder image.
        /// </summary>
        public const int FolderImage = 1;

        /// <summary>
        /// Resource key for the file image.
        /// </summary>
        public const string FileKey = "File";
        /// <summary>
        /// Resource key for the folder image.
        /// </summary>
        public const string FolderKey = "Folder";

        private ImageList _imageList;

        /// <summary>
        /// This constructor adds the images into the image list.
        /// </summary>
        public WaveImages()
        {
            _imageList = new ImageList();

            //Add the images.
            _imageList.Images.Add(WaveImages.FileKey, Teltetia.Resource.Resources.IconWaveFile);
            // The images are added in index order, so FileImage 0 and FolderImage 1 match the
            // order of these Add calls.
            _imageList.Images.Add(WaveImages.FolderKey, Teltetia.Resource.Resources.IconWaveFolder);
        }

        /// <summary>
        /// ImageList that represents the possible images in this class.
        /// </summary>
        public ImageList Images
        {
            get
            {
                return _imageList;
            }
        }

    }
}
