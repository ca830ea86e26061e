/*
 * Tells whether text holds only printable ASCII characters, optionally only letters and digits,
 * and returns false at the first character that fails.
 */
using Teltetia.Core;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Checks to see if a string has any invalid characters.
    /// </summary>
    public static class ValidationToolCheckStringCharacters
    {
        #region Validation

        public static bool Validate(string text, bool alphaNumericalOnly)
        {
            bool valid = true;

            // Null, empty or whitespace-only text is never inspected and counts as valid.
            if (!string.IsNullOrWhiteSpace(text))
            {
                for (int n = 0; n < text.Length; n++)
                {
                    // Codes 32 to 126 run from space to tilde, so tabs, newlines and non-ASCII
                    // letters fail here.
                    if (text[n] < 32 || text[n] > 126)
                    {
                        valid = false;
                        break;
                    }

                    // Because the range check comes first, only A–Z, a–z and 0–9 survive this one.
                    // For example, "Zone 1" passes without the flag but fails with it because of
                    // the space.
                    if (alphaNumericalOnly && !char.IsLetterOrDigit(text[n]))
                    {
                        valid = false;
                        break;
                    }
                }
            }

            return valid;
        }

        #endregion
    }
}
