namespace Teltetia.Gui.Services
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using Teltetia.Resource;

    /// <summary>
    /// Static helper class that provides common system message management and presentation.
    /// </summary>
    public static class MessageService
    {
        #region Error Message Services

        /// <summary>
        /// Displays the list of string error messages passed in 
        /// </summary>
        /// <param name="errors">List of errors to display</param>
        public static void ShowError(List<string> errors)
        {
            // Each message is followed by a newline, so the text always ends with one, and an
            // empty list shows an empty error box.
            string errorString = string.Empty;
            foreach (string s in errors)
            {
                errorString = errorString + s + "\n";
            }

            // This overload logs the joined text as one trace entry before showing it.
            ShowError(errorString);
        }
        
        /// <summary>
        /// Displays and logs an error contained in the passed in exception
        /// </summary>
        /// <param name="e">An exception from where the error message is retrieved</param>
        public static void ShowError(Exception e)
        {
            // The trace gets a fixed placeholder message because no caller text exists; the full
            // exception text still reaches the dialog.
            TraceService.WriteExceptionTrace("No Message Provided", e);
            // ToString carries the type, message, inner exceptions and stack trace, so the user
            // sees the full detail.
            ShowError(e.ToString());
        }

        /// <summary>
        /// Calls display and log of error messages with arguments.
        /// </summary>
        /// <param name="format">format string</param>
        /// <param name="formatArgs">format arguments</param>
        public static void ShowError(string format, params object[] formatArgs)
        {
            // string.Format throws FormatException when the placeholders do not match formatArgs,
            // before anything is logged or shown.
            ShowError(string.Format(format, formatArgs));
        }
        
        /// <summary>
        /// Display, log and trace a Message and the information stored in an exception.
        /// </summary>
        /// <param name="message">The Error message to display.</param>
        /// <param name="e">An exception containing more specific error information.</param>
        public static void ShowError(string message, Exception e)
        {            
            // The trace records the message and the exception separately, before the combined text
            // is built for display.
            TraceService.WriteExceptionTrace(message, e);
            // The += only changes the local parameter; the caller's string is untouched. A blank
            // line separates the message from the exception text.
            ShowError(message += "\n\n" + e.ToString()); 
        }
        
        /// <summary>
        /// Displays and logs an error message associated with an Application error
        /// </summary>
        /// <param name="message">The error message to display</param>
        public static void ShowError(string message)
        {
            // Every ShowError overload ends here, so each error shown is also traced, and for the
            // exception overloads traced twice.
            TraceService.WriteExceptionTrace(message);            
            // MessageBox.Show is modal and blocks the calling thread until the user closes it.
            MessageBox.Show(message, Resources.IdApplicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion

        #region Warning Messages

        /// <summary>
        /// Displays a warning message which will elicit some confirmation from the user.
        /// </summary>
        /// <param name="format">message format</param>
        /// <param name="formatArgs">message arguments</param>
        public static void ShowWarning(string format, params object[] formatArgs)
        {
            // A FormatException from a mismatched format string is thrown here, before any box is
            // shown.
            ShowWarning(string.Format(format, formatArgs));
        }

        /// <summary>
        /// Displays a warning message which will elicit some confirmation from the user.
        /// </summary>
        /// <param name="message">The warning message to display</param>
        public static void ShowWarning(string message)
        {
            // Warnings only show a box; unlike errors, they are not written to the trace.
            MessageBox.Show(message, Resources.IdApplicationWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Same as ShowWarning(string), but the caller supplies the caption instead of the shared
        /// warning title.
        /// </summary>
        public static void ShowWarning(string message, string caption)
        {
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        #endregion

        #region Information Messages

        /// <summary>
        /// Displays some information that is needed by a user.
        /// </summary>
        /// <param name="information">The information to display</param>
        public static void ShowInformation(string information)
        {
            MessageBox.Show(information, Resources.IdApplicationInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Same as ShowInformation(string), but the caller supplies the caption.
        /// </summary>
        public static void ShowInformation(string information, string caption)
        {
            MessageBox.Show(information, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region Question Messages

        /// <summary>
        /// Asks a user a QUESTION which requires a BOOLEAN response ie. yes no
        /// </summary>
        /// <param name="question">The question to ask of the user (that which is displayed)</param>
        /// <param name="caption">The caption for the message box</param>
        /// <returns>boolean response, true if yes is pressed, false if NO is pressed</returns>
        public static bool AskQuestion(string question, string caption)
        {
            // Closing the box with the title bar counts as No, since only an explicit Yes returns
            // true.
            return (MessageBox.Show(question, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
        }

        /// <summary>
        /// Asks a user a QUESTION which requires a BOOLEAN response ie. yes no
        /// </summary>
        /// <param name="question">The question to ask of the user (that which is displayed)</param>
        /// <param name="caption">The caption for the message box</param>
        /// <param name="messageBoxIcon">The messagebox icon to be displayed in the messagebox</param>
        /// <returns>boolean response, true if yes is pressed, false if NO is pressed</returns>
        public static bool AskQuestion(string question, string caption, MessageBoxIcon messageBoxIcon)
        {
            return (MessageBox.Show(question, caption, MessageBoxButtons.YesNo, messageBoxIcon) == DialogResult.Yes);
        }
        
        /// <summary>
        /// Asks a user a QUESTION which requires a BOOLEAN response ie. yes no
        /// The default is NO when the return key is pressed
        /// </summary>
        /// <param name="question">The question to ask of the user (that which is displayed)</param>
        /// <param name="caption">The title of the message box</param>
        /// <returns>boolean response, true if yes is pressed, false if NO is pressed (or Return)</returns>
        public static bool AskQuestionNoDefault(string question, string caption)
        {
            // Button2 is No, so pressing Enter without choosing answers No.
            return (MessageBox.Show(question, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes);
        }

        /// <summary>
        /// Asks a user a QUESTION which requires a BOOLEAN response ie. yes no or cancel
        /// </summary>
        /// <param name="question">The question to ask of the user (that which is displayed)</param>
        /// <param name="caption">The title of the message box</param>
        /// <returns>the three states that the dialog result could return, true, false, cancel - caller to check which button was pressed</returns>
        public static DialogResult AskQuestionWithCancel(string question, string caption)
        {
            // The raw DialogResult is returned so that Cancel can be told apart from No; closing
            // the box reports Cancel.
            return MessageBox.Show(question, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        #endregion
    }
}
