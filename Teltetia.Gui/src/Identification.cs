namespace Teltetia.Gui
{
    /// <summary>
    /// Hands out adapter IDs counting up from 0.
    /// </summary>
    public class Identification
    {
        #region Private Instance Variables
        private int id;
        #endregion

        #region Constructor
        public Identification()
        {
            Reset();
        }
        #endregion

        #region Properties

        public int NextAvailableId
        {
            // Pre-increment: the first read after Reset returns 0, then 1, 2 and so on.
            get { return ++id;}
        }
        #endregion

        #region Methods

        public void Reset()
        {
            // -1 is never handed out; the next read returns 0.
            id = -1;
        }
#endregion
    }
}
