/*
 * Validates the SIP settings of every enabled line on a VoIP1 device. Each enabled line must have
 * a SIP extension, and its proxy address must be present and valid as an IP address or host name.
 * Lines that share an extension with other enabled lines give a warning, and only one warning is
 * kept per shared extension. Every message is attached to the device and opens its property
 * dialog.
 */
namespace Teltetia.Gui.Config
{
    using System.Collections.Generic;
    using System.Net;

    using Teltetia.Core;
    using Teltetia.Gui.Dialogs;
    using Teltetia.Resource;

    public static class ValidationRuleVoIP1LineHasValidSIPSettings
    {
        #region Methods

        public static List<ValidationMessage> Validate(VoIP1 voip1)
        {
            List<ValidationMessage> validationMessageList = new List<ValidationMessage>();

            // Create a list of enabled telco lines to check for duplicate sip extensions.
            List<VoIP1Line> telcoLineList = new List<VoIP1Line>();
            // Only enabled lines go into the uniqueness check, so a disabled line never counts as
            // a duplicate.
            foreach (VoIP1Line voip in voip1.Lines)
            {
                if (voip.Enabled)
                {
                    telcoLineList.Add(voip);
                }
            }

            List<string> existingDuplicatesList = new List<string>();

            // Check each enabled telco line
            foreach (VoIP1Line telcoLine in voip1.Lines)
            {
                if (telcoLine.Enabled)
                {
                    // Check that SIP Extension is valid
                    string errorMessage = ValidateSipExtension(telcoLine.SipExtension, telcoLine.LineNumber);
                    // A missing extension is reported here; the uniqueness check that follows
                    // returns null for it, so there is no second message.
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        // Since sip extension is required, it's a line error.
                        validationMessageList.Add(new ValidationMessage(ValidationMessageType.Error, voip1, errorMessage, null, ManualResolver));
                    }

                    // Check for duplicate SIP Extensions
                    ValidationMessage result = ValidateSipExtensionUniqueness(voip1, telcoLineList, telcoLine.LineNumber);
                    if (result != null)
                    {
                        if (!existingDuplicatesList.Contains(telcoLine.SipExtension))
                        {
                            existingDuplicatesList.Add(telcoLine.SipExtension);
                            validationMessageList.Add(result);
                        }
                    }

                    // Check that the Proxy Address is valid
                    errorMessage = ValidateProxyAddress(telcoLine.ProxyAddress, telcoLine.LineNumber);
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        // Since Proxy Address is required, it's a line error.
                        validationMessageList.Add(new ValidationMessage(ValidationMessageType.Error, voip1, errorMessage, null, ManualResolver));
                    }
                }
            }

            return validationMessageList;
        }

        /// <summary>
        /// Maps each non-empty extension of the other enabled lines to their line numbers, then
        /// finds the enabled line with the given number. If that line's extension is in the map,
        /// the method returns a warning listing the lines that share it; otherwise it returns null.
        /// </summary>
        public static ValidationMessage ValidateSipExtensionUniqueness(VoIP1 voip1, List<VoIP1Line> lines, byte lineNumber)
        {
            ValidationMessage resultMessage = null;

            // Find lines that use the same SIP extension for this line.
            Dictionary<string, List<byte>> duplicateList = new Dictionary<string, List<byte>>();
            VoIP1Line pagingStationLines = null;
            for (int i = 0; i < lines.Count; i++)
            {
                if (lines[i].Enabled && lines[i].LineNumber != lineNumber && !string.IsNullOrEmpty(lines[i].SipExtension))
                {
                    if (!duplicateList.ContainsKey(lines[i].SipExtension))
                    {
                        duplicateList.Add(lines[i].SipExtension, new List<byte>());
                    }
                    duplicateList[lines[i].SipExtension].Add(lines[i].LineNumber);
                }
                if (lines[i].Enabled && lines[i].LineNumber == lineNumber)
                {
                    pagingStationLines = lines[i];
                }
            }

            // Check for extensions that already exist
            if (pagingStationLines != null && !string.IsNullOrEmpty(pagingStationLines.SipExtension) && duplicateList.ContainsKey(pagingStationLines.SipExtension))
            {
                // Add a comma separated list of lines that use this SIP extension for the message detail
                string lineList = "";
                for (int i = 0; i < duplicateList[pagingStationLines.SipExtension].Count; i++)
                {
                    if (i != 0)
                    {
                        lineList += ", ";
                    }
                    lineList += duplicateList[pagingStationLines.SipExtension][i].ToString();
                }

                // This is a Warning, not an Error, so a shared extension alone does not count as a
                // blocking problem.
                resultMessage = new ValidationMessage(ValidationMessageType.Warning, voip1, string.Format(Resources.IdValidationWarningSameSipExtensionUsedInLines, lineNumber, lineList), ManualResolver);
            }

            return resultMessage;
        }

        /// <summary>
        /// Returns a message naming the line when the extension is null or empty, and null
        /// otherwise; the format of the value is not checked.
        /// </summary>
        public static string ValidateSipExtension(string sipExtension, byte lineNumber)
        {
            string resultMessage = null;

            if (string.IsNullOrEmpty(sipExtension))
            {
                resultMessage = string.Format(Resources.IdVoIPLineSIPExtensionMustBeConfigured, lineNumber);
            }

            return resultMessage;
        }

        /// <summary>
        /// A blank address gives a must-be-configured message. Any other address goes to the
        /// network address tool, and its error is prefixed with the line label and number, such as
        /// "&lt;IdLine&gt; 3: &lt;message&gt;".
        /// </summary>
        public static string ValidateProxyAddress(string proxyAddress, byte lineNumber)
        {
            string resultMessage = null;

            if (!string.IsNullOrEmpty(proxyAddress))
            {
                // The parsed address is not used afterwards; only the returned message matters.
                IPAddress tmpIPAddress = System.Net.IPAddress.Any;
                resultMessage = ValidationToolNetworkAddressStringIsValid.Validate(proxyAddress, Resources.IdProxyAddress, out tmpIPAddress);
                if (!string.IsNullOrEmpty(resultMessage))
                {
                    resultMessage = string.Format("{0} {1}: {2}", Resources.IdLine, lineNumber, resultMessage);
                }
            }
            else
            {
                resultMessage = string.Format(Resources.IdVoIPLineProxyAddressMustBeConfigured, lineNumber);
            }

            return resultMessage;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity);
        }

        #endregion
    }
}
