using Teltetia.Network.Logging;
using Teltetia.Network.Config;

namespace Teltetia.Core
{
    /// <summary>
    /// Part of the Local configuration needed to save size and location of the Main window.
    /// </summary>
    public class MainWindowSettings
    {
        private int locationX;

        private int locationY;

        private int width;

        private int height;

        private int windowState;

        private string displayName;

        /// <summary>
        /// Constructor
        /// </summary>
        public MainWindowSettings()
        {
            // -1 marks a state never saved, apart from any real state value; the other fields
            // start at zero.
            this.windowState = -1;
        }

        /// <summary>
        /// Gets/sets the LocationX
        /// </summary>
        public int LocationX
        {
            // Screen coordinates can be negative on multi-monitor layouts, so no range is enforced
            // here.
            get { return locationX; }
            set { locationX = value; }
        }

        /// <summary>
        /// Gets/sets the LocationY
        /// </summary>
        public int LocationY
        {
            get { return locationY; }
            set { locationY = value; }
        }

        /// <summary>
        /// Gets/sets the Width
        /// </summary>
        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        /// <summary>
        /// Gets/sets the Height
        /// </summary>
        public int Height
        {
            get { return height; }
            set { height = value; }
        }

        /// <summary>
        /// Gets/sets the WindowState
        /// </summary>
        public int WindowState
        {
            // Kept as a plain int so it serializes without a UI enum; callers must handle -1.
            get { return windowState; }
            set { windowState = value; }
        }

        /// <summary>
        /// Gets/sets the DisplayName
        /// </summary>
        public string DisplayName
        {
            // Null until set; used with the placement fields to tie a window position to a
            // display.
            get { return displayName; }
            set { displayName = value; }
        }
    }
}
