/*
 * Represents one validation finding, made of a severity, the entity it refers to, a text and two
 * optional callbacks. The rule classes create these and pass their static ManualResolver methods
 * as the resolver. Callers check CanBeAutoCorrected and CanBeManuallyResolved to decide which
 * action to offer, then call AutoCorrect or ManuallyResolve, each of which hands this message to
 * the stored callback.
 */
using Teltetia.Resource;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.BusinessLayer.Managers;
using Teltetia.BusinessLayer;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Dialogs;

namespace Teltetia.Gui.Config
{
    public class ValidationMessage
    {
        #region ' Private / Protected Variables '

        private UniverseEntity _entity;
        private ValidationMessageType _messageType;

        private ValidationAutoCorrection _autoCorrector;
        private ValidationManualResolver _manualResolver;

        /// <summary>
        /// Slot for callers to attach their own data; nothing in this class interprets it.
        /// </summary>
        private object tag = null;

        #endregion

        #region ' Constructors / Destructor '

        /// <summary>
        /// Resolver-only form: the auto corrector stays null, so CanBeAutoCorrected is false. A
        /// bare null as fourth argument also selects this overload.
        /// </summary>
        public ValidationMessage(ValidationMessageType messageType, UniverseEntity entity, string message, ValidationManualResolver manualResolver)
            : this(messageType, entity, message, null, manualResolver)
        {

        }

        /// <summary>
        /// Text-only form: with both callbacks null, AutoCorrect reports success without doing
        /// anything and ManuallyResolve does nothing.
        /// </summary>
        public ValidationMessage(ValidationMessageType messageType, UniverseEntity entity, string message)
            : this(messageType, entity, message, null, null)
        {

        }

        private string _message = string.Empty;
        /// <summary>
        /// The other constructors chain here, and either callback may be null.
        /// </summary>
        public ValidationMessage(ValidationMessageType messageType, UniverseEntity entity, string message,
            ValidationAutoCorrection autoCorrector, ValidationManualResolver manualResolver)
        {
            MessageType = messageType;
            Entity = entity;
            Message = message;

            AutoCorrector = autoCorrector;
            ManualResolver = manualResolver;
        }

        #endregion

        #region ' Public Properties '

        public bool CanBeManuallyResolved
        {
            get
            {
                return (ManualResolver != null);
            }
        }

        public bool CanBeAutoCorrected
        {
            get
            {
                return (AutoCorrector != null);
            }
        }

        public string Message
        {
            get { return _message; }
            private set { _message = value; }
        }

        public UniverseEntity Entity
        {
            get { return _entity; }
            private set { _entity = value; }
        }

        public ValidationMessageType MessageType
        {
            get { return _messageType; }
            set { _messageType = value; }
        }

        /// <summary>
        /// These are private, so the callbacks can only run through AutoCorrect and
        /// ManuallyResolve, with this message as the argument.
        /// </summary>
        private ValidationAutoCorrection AutoCorrector
        {
            get { return _autoCorrector; }
            set { _autoCorrector = value; }
        }

        private ValidationManualResolver ManualResolver
        {
            get { return _manualResolver; }
            set { _manualResolver = value; }
        }

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        #endregion

        #region ' Public Methods '

        /// <summary>
        /// With no corrector attached, this returns an empty message and true, so callers still get
        /// a result object to read.
        /// </summary>
        public ValidationAutoCorrectionResult AutoCorrect()
        {
            if (AutoCorrector != null)
            {
                return AutoCorrector(this);
            }
            return new ValidationAutoCorrectionResult(string.Empty, true);
        }

        /// <summary>
        /// Does nothing when no resolver was given; check CanBeManuallyResolved first to know
        /// whether anything will happen.
        /// </summary>
        public void ManuallyResolve()
        {
            if (ManualResolver != null)
            {
                ManualResolver(this);
            }
        }

        #endregion
    }
}
