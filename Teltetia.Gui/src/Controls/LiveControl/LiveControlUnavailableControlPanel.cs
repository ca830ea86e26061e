/*
 * A user control that shows why live control is unavailable for a device. Callers either set the
 * title and reason text directly, or pass two mismatch flags to SetMismatchType. That method
 * stores the flags and rebuilds the description from resource strings.
 */
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.LiveControl
{
    public partial class LiveControlUnavailableControlPanel : UserControl
    {
        private bool _releaseTypeMismatch;
        private bool _guiBuildNumberMismatch;
        
        public LiveControlUnavailableControlPanel()
        {
            InitializeComponent();            
        }

        private bool ReleaseTypeMismatch
        {
            get { return _releaseTypeMismatch; }
            set { _releaseTypeMismatch = value; }            
        }

        private bool BuildNumberMismatch
        {
            get { return _guiBuildNumberMismatch; }
            set { _guiBuildNumberMismatch = value; }
        }

        public void SetTitle(string title)
        {
            liveControlDiffersLabel.Text = title;
        }

        /// <summary>
        /// Replaces the description outright; a later SetMismatchType call overwrites this text.
        /// </summary>
        public void SetUnavailableReason(string message)
        {
            descriptionLabel.Text = message;
        }

        /// <summary>
        /// Both flags are stored before the text is rebuilt, because
        /// UpdateDialogTextToReflectStateOfDevice reads them through the properties.
        /// </summary>
        public void SetMismatchType(bool releaseTypeMismatch, bool buildNumberMismatch)
        {
            ReleaseTypeMismatch = releaseTypeMismatch;
            BuildNumberMismatch = buildNumberMismatch;
            UpdateDialogTextToReflectStateOfDevice();
        }

        /// <summary>
        /// Builds the description from the two flags, so it must run after both are set.
        /// </summary>
        private void UpdateDialogTextToReflectStateOfDevice()
        {
            // With neither flag set there is no known mismatch, so the text says the device's
            // configuration version is unknown.
            if (!ReleaseTypeMismatch && !BuildNumberMismatch)
            {
                descriptionLabel.Text = Resources.IdLiveControlIsNotAvailableBecauseTheConfigurationVersionOfTheDeviceIsUnknown;
            }
            else
            {
                descriptionLabel.Text = Resources.IdLiveControlIsNotAvailableBecauseThisDeviceWasConfiguredWithAnIncompatible + " ";

                // A release-type mismatch takes precedence. For example, with both flags true,
                // only the release wording is used and the build wording is skipped.
                if (ReleaseTypeMismatch)
                {
                    // The wording depends on this software's own release status: a release build
                    // reports the beta text, and any other build reports the release-version text.
                    if (Project.IsTeltetiaReleaseVersion)
                    {
                        descriptionLabel.Text += Resources.IdBetaRelease;
                    }
                    else
                    {
                        descriptionLabel.Text += Resources.IdReleaseVersion;
                    }

                }
                else if (BuildNumberMismatch)
                {
                    descriptionLabel.Text += Resources.IdBuild;
                }

                // The sentence is built as incompatible prefix, a space, the mismatch kind, a
                // space and the closing phrase.
                descriptionLabel.Text += " " + Resources.IdOfTheTeltetiaSoftware;
            }
        }
    }
}
