using Teltetia.Gui.Services;
using Teltetia.Resource;
using System.Drawing;
using System.Windows.Forms;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Class BaseCommand. Implements interface <see cref="ICommand"/>.
    /// </summary>
    public abstract class BaseCommand : ICommand
    {
        /// <summary>
        /// The m name
        /// </summary>
        protected string mName;
        /// <summary>
        /// The m category
        /// </summary>
        protected string mCategory;
        /// <summary>
        /// The m description
        /// </summary>
        protected string mDescription = string.Empty;
        /// <summary>
        /// The m image
        /// </summary>
        protected Bitmap mImage;
        /// <summary>
        /// The visible property
        /// </summary>
        private bool visible;

        /// <summary>
        /// The m shortcut keys
        /// </summary>
        protected Keys mShortcutKeys;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseCommand"/> class.
        /// </summary>
        public BaseCommand()
        {
            // By default a command has no shortcut and is visible.
            mShortcutKeys = Keys.None;
            visible = true;
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="BaseCommand"/> is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        public virtual bool Enabled
        {
            // Always enabled unless a subclass overrides this.
            get { return true; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="BaseCommand"/> is visible.
        /// </summary>
        /// <value><c>true</c> if visible; otherwise, <c>false</c>.</value>
        public virtual bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>The image.</value>
        public Bitmap Image
        {
            get
            {
                if (mImage == null)
                {
                    // The fallback bitmap is loaded on first read and cached. Assigning null makes
                    // the next read load it again.
                    mImage = ImageService.GetBitmap("empty.bmp");
                }
                return mImage;
            }
            set { mImage = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                if (mName == null)
                {
                    // Falls back to the full type name, for example
                    // "Teltetia.Gui.Commands.NetworkAudioResourceCompileCommand". Assigning null
                    // restores the fallback on the next read.
                    mName = GetType().ToString();
                }
                return mName;
            }
            set { mName = value; }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get { return mDescription; }
            set { mDescription = value; }
        }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>The category.</value>
        public string Category
        {
            get
            {
                if (mCategory == null)
                {
                    // An unset category reads as Resources.IdUnknown and is cached.
                    mCategory = Resources.IdUnknown;
                }
                return mCategory;
            }
            set { mCategory = value; }
        }
        /// <summary>
        /// Gets or sets the shortcut keys.
        /// </summary>
        /// <value>The shortcut keys.</value>
        public Keys ShortcutKeys
        {
            get { return mShortcutKeys; }
            set { mShortcutKeys = value; }
        }


        /// <summary>
        /// Executes this instance.
        /// </summary>
        public virtual void Execute()
        {
        }
    }
}
