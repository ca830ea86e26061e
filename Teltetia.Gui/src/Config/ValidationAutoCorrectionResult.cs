/*
 * Holds the outcome of an automatic correction: a message and a success flag, both settable after
 * construction. ValidationMessage.AutoCorrect returns one with an empty message and true when no
 * corrector is attached.
 */
namespace Teltetia.Gui.Config
{
    public class ValidationAutoCorrectionResult
    {
        #region ' Private / Protected Variables '

        private string _message;
        private bool _wasSuccessful;

        #endregion

        #region ' Constructors / Destructor '

        public ValidationAutoCorrectionResult(string message, bool wasSuccessful)
        {
            Message = message;
            WasSuccessful = wasSuccessful;
        }

        #endregion

        #region ' Public Properties '

        public bool WasSuccessful
        {
            get { return _wasSuccessful; }
            set { _wasSuccessful = value; }
        }

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        #endregion
    }
}
