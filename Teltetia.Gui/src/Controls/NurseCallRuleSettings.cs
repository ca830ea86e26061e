/*
 * Edits one NurseCallRule through the controls built in InitializeComponent. SetControlDetail must
 * come first: it stores the world, fills the voice list and loads the zone tree, and
 * SetSelectedRule then looks up voices and zones in those lists. SetSelectedRule copies a rule's
 * values into the controls while ignoreModifications is set, so the change handlers still write
 * those values back into the rule but stay silent. After that, each user edit is written straight
 * into the rule and raises Modified. The zone methods at the end pass program-side zone changes on
 * to the zone tree.
 */
using System;
using System.Windows.Forms;

using Teltetia.Core;
using Teltetia.BusinessLayer;
using System.ComponentModel;

namespace Teltetia.Gui.Controls
{
    public partial class NurseCallRuleSettings : UserControl
    {
        #region Events

        /// <summary>
        /// Raised after a user edit has been written into the current rule; never raised while
        /// SetSelectedRule is loading values.
        /// </summary>
        public event Action Modified;

        #endregion

        #region Public Subclasses

        /// <summary>
        /// Wraps a TTSVoice so the voice combo box can hold it, and uses ToString for the text
        /// shown in the list.
        /// </summary>
        public class TTSVoiceRecord
        {
            #region Private Attributes

            private TTSVoice voice;

            #endregion

            #region Public Properties

            public TTSVoice Voice
            {
                get { return voice; }
                set { voice = value; }
            }

            #endregion

            #region Construction

            public TTSVoiceRecord(TTSVoice voice)
            {
                this.voice = voice;
            }
            #endregion

            #region Public Methods

            public override String ToString()
            {
                // A voice named A with language B and description C is shown as "A (B) C".
                return string.Format("{0} ({1}) {2}", voice.Name, voice.Language, voice.Description);
            }

            #endregion
        }

        #endregion

        #region Private Attributes

        World world;
        NurseCallRule rule;
        /// <summary>
        /// While true, RaiseModifiedEvent does nothing, though the handlers still update the rule.
        /// </summary>
        bool ignoreModifications;

        #endregion

        #region Construction

        public NurseCallRuleSettings()
        {
            InitializeComponent();

            // Limits the repeat count to 1 through 9999.
            uxpRepeatCount.Minimum = 1;
            uxpRepeatCount.Maximum = 9999;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Fills the voice list with either the voices flagged IsVivokaVoice or the others,
        /// depending on isTTS2. Items are appended, so calling this twice lists voices twice.
        /// </summary>
        public void SetControlDetail(World world, bool isTTS2)
        {
            // Kept for SetupZoneList and for AddZone's check that a zone belongs to this world.
            this.world = world;

            foreach (TTSVoice v in Project.Universe.TTSVoices)
            {
                if (isTTS2 && v.IsVivokaVoice)
                {
                    uxpVoice.Items.Add(new TTSVoiceRecord(v));
                }
                else if (!isTTS2 && !v.IsVivokaVoice)
                {
                    uxpVoice.Items.Add(new TTSVoiceRecord(v));
                }
            }

            SetupZoneList();
        }

        public void SetSelectedRule(NurseCallRule rule)
        {
            // Restores the caller's value at the end instead of forcing false, so an outer
            // suppression stays in force.
            bool saveMask = ignoreModifications;
            ignoreModifications = true;

            // A rule with a PageCode is handled like no rule: the controls are disabled and
            // nothing is edited.
            if (rule != null && rule.PageCode == null)
            {
                // Sanity
                this.rule = rule;

                // Enable controls
                uxpPagingSettings.Enabled = true;
                uxpZoneList.Enabled = true;
                prioritySpinEdit.Value = rule.PagingPriority;

                // Voice
                if (rule.Voice != null)
                {
                    // FindVoice returns -1 for a voice not in the list, which clears the
                    // selection; the voice handler skips -1, so rule.Voice is left unchanged.
                    uxpVoice.SelectedIndex = FindVoice(rule.Voice);
                }
                else
                {
                    uxpVoice.SelectedIndex = -1;
                }

                uxpPlayPreamble.Checked = rule.PlayPreamble;
                uxpAutoRepeatEnabled.Checked = rule.AutoRepeatEnabled;
                // Set here as well because CheckedChanged fires only when the checked state
                // actually changes.
                uxpAutoRepeatSettings.Enabled = uxpAutoRepeatEnabled.Checked;
                uxpRepeatCount.Value = rule.RepeatCount;
                // Hours is set before minutes and seconds because the hours handler changes their
                // Maximum values.
                uxpRepeatIntervalHours.Value = rule.RepeatIntervalHours;
                uxpRepeatIntervalMinutes.Value = rule.RepeatIntervalMinutes;
                uxpRepeatIntervalSeconds.Value = rule.RepeatIntervalSeconds;

                // From here on, the zone tree shows the rule's zones as checked.
                uxpZoneList.SelectedZones = new SortedZoneList(rule.Zones);
            }
            else
            {
                // Sanity
                this.rule = null;
                uxpZoneList.SelectedZones = null;
                uxpPagingSettings.Enabled = false;
                uxpZoneList.Enabled = false;
            }

            ignoreModifications = saveMask;
        }
                
        /// <summary>
        /// Puts every zone of the stored world into a sorted list and passes it to the zone tree.
        /// It needs world to be set first.
        /// </summary>
        private void SetupZoneList()
        {
            SortedZoneList zones = new SortedZoneList();

            foreach (Zone zone in world.Zones)
            {
                zones.Add(zone);
            }

            uxpZoneList.SetControlDetail(world, zones);
        }

        /// <summary>
        /// Does a linear search of the combo items using TTSVoice.Compare and returns the index of
        /// the first match, or -1 if none matches.
        /// </summary>
        private int FindVoice(TTSVoice voice)
        {
            for (int i = 0; i < uxpVoice.Items.Count; i++)
            {
                if (TTSVoice.Compare(((TTSVoiceRecord)uxpVoice.Items[i]).Voice, voice))
                {
                    return i;
                }
            }

            return -1;
        }

        #endregion

        #region Event Handling

        private void RaiseModifiedEvent()
        {
            if (!ignoreModifications && Modified != null)
            {
                Modified();
            }
        }       

        private void uxpPagingPriorityList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (rule != null)
            {
                // The spin edit is limited to 1 through 255, so the value always fits in a byte.
                rule.PagingPriority = Convert.ToByte(prioritySpinEdit.Value);
              
                RaiseModifiedEvent();
            }
        }

        private void uxpVoice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (rule != null && uxpVoice.SelectedIndex > -1)
            {
                // A negative index is already excluded above, so SelectedItem is one of the
                // TTSVoiceRecord items added in SetControlDetail.
                rule.Voice = (uxpVoice.SelectedItem as TTSVoiceRecord).Voice;

                RaiseModifiedEvent();
            }
        }

        private void uxpAutoRepeatEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (rule != null)
            {
                rule.AutoRepeatEnabled = uxpAutoRepeatEnabled.Checked;
                // The repeat count and interval controls are usable only while auto-repeat is on.
                uxpAutoRepeatSettings.Enabled = uxpAutoRepeatEnabled.Checked;

                RaiseModifiedEvent();
            }
        }

        private void uxpPlayPreamble_CheckedChanged(object sender, EventArgs e)
        {
            if (rule != null)
            {
                rule.PlayPreamble = uxpPlayPreamble.Checked;

                RaiseModifiedEvent();
            }
        }

        private void uxpRepeatCount_ValueChanged(object sender, EventArgs e)
        {
            if (rule != null)
            {
                rule.RepeatCount = (int)uxpRepeatCount.Value;

                RaiseModifiedEvent();
            }
        }

        private void uxpRepeatIntervalHours_ValueChanged(object sender, EventArgs e)
        {
            if (rule != null)
            {
                rule.RepeatIntervalHours = (int)uxpRepeatIntervalHours.Value;

                // Clear out minutes and seconds when the hours are maxed
                if (uxpRepeatIntervalHours.Value == (12))
                {
                    // Caps the interval at 12:00:00. For example, going from 11 h 30 min to 12 h
                    // lowers the minutes Maximum to 0; NumericUpDown then clamps the minutes to 0,
                    // and its handler stores 0 in the rule.
                    uxpRepeatIntervalMinutes.Maximum = 0;
                    uxpRepeatIntervalSeconds.Maximum = 0;
                }
                else
                {
                    // Below 12 hours, minutes and seconds go back to their full 0 to 59 range.
                    uxpRepeatIntervalMinutes.Maximum = 59;
                    uxpRepeatIntervalSeconds.Maximum = 59;
                }

                RaiseModifiedEvent();
            }
        }

        private void uxpRepeatIntervalMinutes_ValueChanged(object sender, EventArgs e)
        {
            if (rule != null)
            {
                rule.RepeatIntervalMinutes = (int)uxpRepeatIntervalMinutes.Value;

                RaiseModifiedEvent();
            }
        }

        private void uxpRepeatIntervalSeconds_ValueChanged(object sender, EventArgs e)
        {
            if (rule != null)
            {
                rule.RepeatIntervalSeconds = (int)uxpRepeatIntervalSeconds.Value;

                RaiseModifiedEvent();
            }
        }

        private void uxpZoneList_ZoneCheckChanged(Zone zone, bool isChecked)
        {
            if (rule != null)
            {
                // Add or remove from the zone list
                if (isChecked)
                {        
                    // Checking a zone that is already in the rule does not add it a second time.
                    if (!rule.Zones.Contains(zone))
                    {
                        rule.Zones.Add(zone);
                    }                    
                }
                else
                {
                    // Unchecking a zone that is not in the rule still raises Modified.
                    rule.Zones.Remove(zone);
                }

                RaiseModifiedEvent();
            }
        }


        #endregion

        #region Modification & Program Update Handlers

        public void UpdateWorld(World world)
        {
            // Only the zone tree is updated; the world kept by this control stays the same.
            uxpZoneList.UpdateWorld(world);
        }

        public void AddZone(Zone zone)
        {
            // Zones that belong to a different world are ignored.
            if (zone.World == world)
            {
                uxpZoneList.AddZone(zone);
            }
        }

        public void UpdateZone(Zone zone)
        {
            // The tree's MaskProgramChanges flag is set for the update and then restored to its
            // earlier value, as in DeleteZone.
            bool saveMask = uxpZoneList.MaskProgramChanges;
            uxpZoneList.MaskProgramChanges = true;

            uxpZoneList.UpdateZone(zone);

            uxpZoneList.MaskProgramChanges = saveMask;
        }

        public void DeleteZone(Zone zone)
        {
            bool saveMask = uxpZoneList.MaskProgramChanges;
            uxpZoneList.MaskProgramChanges = true;

            uxpZoneList.DeleteZone(zone);

            uxpZoneList.MaskProgramChanges = saveMask;
        }

        #endregion
    }
}
