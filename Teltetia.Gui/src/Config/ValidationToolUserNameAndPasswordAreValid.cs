/*
 * Checks a user name and password and returns the first error message or null. Blank checks run
 * before character checks, user name before password; each blank check applies only when its flag
 * disallows blanks, while both character checks always run through
 * ValidationToolCheckStringCharacters.
 */
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationToolUserNameAndPasswordAreValid
    {
        public static string Validate(string userName, bool isUserNameBlankAllowed, string password,
            bool isPasswordBlankAllowed)
        {
            string validationErrors = null;

            // Length is read directly, so callers must pass non-null strings; a null with blanks
            // disallowed throws instead of returning a message.
            if (!isUserNameBlankAllowed && userName.Length == 0)
            {
                validationErrors = Resources.IdUserNameMustNotBeBlank;
                return validationErrors;
            }
            
            if (!isPasswordBlankAllowed && password.Length == 0)
            {
                validationErrors = Resources.IdPasswordMustNotBeBlank;
                return validationErrors;
            }
            
            if (!ValidationToolCheckStringCharacters.Validate(userName, true))
            {
                validationErrors = Resources.IdOnlyASCIILettersOrNumbersAreSupported;
                return validationErrors;
            }
            if (!ValidationToolCheckStringCharacters.Validate(password, true))
            {
                validationErrors = Resources.IdOnlyASCIILettersOrNumbersAreSupported;
                return validationErrors;
            }

            return validationErrors;
        }
    }
}
