/*
 * A popup editor item whose popup is a NurseCallFieldMatchControl. Opening the popup records the
 * editor's current match as Original and loads a copy into the control. Closing checks Modified,
 * validates the range input, and if it passes, writes the prefix, inverse and range into that
 * copy, exposed as Match. Invalid input sets the owner edit's ErrorText and returns without
 * touching Match. e.Value is never assigned; callers read Match, Original and IsModified. The
 * range-size check reads Field's matches, so Field must be set before a popup closes with a range
 * on a non-Equals element.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraTreeList.Nodes;

using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Clipboard;
using Teltetia.Core;

using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    public class RepositoryItemNurseCallFieldMatchPopupEdit : DialogRepositoryItemPopupContainerEdit
    {
        private NurseCallFieldMatchControl nurseCallFieldMatchControl;
        /// <summary>
        /// Read only by the range-size check in OnQueryResultValue.
        /// </summary>
        private NurseCallField field;
        /// <summary>
        /// The sender's EditValue captured at popup open; the cast gives null if the value is not a
        /// NurseCallFieldMatch.
        /// </summary>
        private NurseCallFieldMatch original;

        public NurseCallField Field
        {
            get
            {
                return field;
            }
            set
            {
                field = value;
            }
        }

        public NurseCallFieldMatch Original
        {
            get
            {
                return original;
            }
        }

        /// <summary>
        /// The object loaded into the control, which OnQueryResultValue writes to, not Original.
        /// </summary>
        public NurseCallFieldMatch Match
        {
            get
            {
                return nurseCallFieldMatchControl.Match;
            }
        }

        public bool IsModified
        {
            get
            {
                return nurseCallFieldMatchControl.Modified;
            }
        }

        public bool UsePrefix
        {
            get
            {
                return this.nurseCallFieldMatchControl.UsePrefix;
            }
        }

        public string Prefix
        {
            get
            {
                return this.nurseCallFieldMatchControl.Prefix;
            }
        }

        public bool UseRange
        {
            get
            {
                return this.nurseCallFieldMatchControl.UseRange;
            }
        }

        public string Lower
        {
            get
            {
                return this.nurseCallFieldMatchControl.Lower;
            }
        }

        public string Upper
        {
            get
            {
                return this.nurseCallFieldMatchControl.Upper;
            }
        }

        public bool Inverse
        {
            get
            {
                return this.nurseCallFieldMatchControl.Inverse;
            }
        }

        public NurseCallFieldMatchControl NurseCallFieldMatchControl
        {
            get
            {
                return nurseCallFieldMatchControl;
            }
        }

        public RepositoryItemNurseCallFieldMatchPopupEdit()
            : base()
        {
            nurseCallFieldMatchControl = new NurseCallFieldMatchControl();
            nurseCallFieldMatchControl.Dock = DockStyle.Fill;
            // The popup is registered at a fixed 200 by 250 size.
            SetPopupControl(nurseCallFieldMatchControl, new Size(200, 250));
            this.QueryPopUp += OnQueryPopUp;
            this.QueryResultValue += OnQueryResultValue;
        }

        private void OnQueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DevExpress.XtraEditors.PopupContainerEdit popupContainerEdit = sender as DevExpress.XtraEditors.PopupContainerEdit;
            this.original = popupContainerEdit.EditValue as NurseCallFieldMatch;
            // The control gets the result of Copy, while Original keeps the reference read from
            // EditValue.
            this.nurseCallFieldMatchControl.LoadControl(new CopyNurseCallFieldMatch().Copy(original));
        }

        private void OnQueryResultValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
        {
            // An untouched popup skips all validation and writing, including clearing an earlier
            // error.
            if (nurseCallFieldMatchControl.Modified)
            {
                // Clears any error from an earlier close before revalidating.
                PopupControl.OwnerEdit.ErrorText = string.Empty;

                // Set prefix
                string prefix = string.Empty;
                if (nurseCallFieldMatchControl.UsePrefix)
                {
                    prefix = nurseCallFieldMatchControl.Prefix;
                }

                // Set range
                bool isPotentialCurrentMatchRange = false;
                // True only when both bounds parsed as integers; it becomes
                // Range.IsNumeric.
                bool isNumeric = false;
                int lower = 0;
                int upper = 0;
                int range = 0;

                if (nurseCallFieldMatchControl.UseRange)
                {
                    // Numeric path: both bounds must parse, e.g. "3" and "7" give range 5; "7" and
                    // "3" give -3 and "5" and "5" give 1, both rejected below. If only the lower
                    // bound parses, nothing is set and the input is rejected.
                    if (int.TryParse(nurseCallFieldMatchControl.Lower, out lower))
                    {
                        if (int.TryParse(nurseCallFieldMatchControl.Upper, out upper))
                        {
                            range = upper - lower + 1;

                            if (range > 1)
                            {
                                isPotentialCurrentMatchRange = true;
                            }

                            isNumeric = true;
                        }
                    }
                    else
                    {
                        // Letter path: a single lower character found in the alphabet resource and
                        // a single upper letter. The range is their index distance plus one, e.g.
                        // indices 0 and 3 give 4. An upper letter missing from the alphabet gets
                        // IndexOf -1, so the range is at most 0.
                        if (nurseCallFieldMatchControl.Lower.Length == 1)
                        {
                            if (Resources.IdNurseCallRangeAlphabet.Contains(nurseCallFieldMatchControl.Lower[0].ToString())
                                && (nurseCallFieldMatchControl.Upper.Length == 1) && Char.IsLetter(nurseCallFieldMatchControl.Upper[0]))
                            {
                                lower = Resources.IdNurseCallRangeAlphabet.IndexOf(nurseCallFieldMatchControl.Lower[0]);
                                upper = Resources.IdNurseCallRangeAlphabet.IndexOf(nurseCallFieldMatchControl.Upper[0]);
                                range = upper - lower + 1;

                                if (range > 1)
                                {
                                    isPotentialCurrentMatchRange = true;
                                }
                            }
                        }
                    }

                    // A ticked range must span at least two values; otherwise the error is shown
                    // and Match stays unchanged.
                    if (!isPotentialCurrentMatchRange)
                    {
                        PopupControl.OwnerEdit.ErrorText = Resources.IdNurseCallRangeError;
                        return;
                    }
                }

                if (isPotentialCurrentMatchRange)
                {
                    int rangeSize = 0;

                    // For Equals, only this range counts. For any other element, the sum runs over
                    // all non-Equals matches in Field, using this range for each match with the
                    // same element and the stored Count for the others. For example, a
                    // same-element match plus another holding 20 gives 5 + 20 = 25 for a range of
                    // 5.
                    if (this.Match.MatchElement == NurseCallMatchElement.Equals)
                    {
                        rangeSize += range;
                    }
                    else
                    {
                        foreach (NurseCallFieldMatch match in field.Matches)
                        {
                            if (match.MatchElement != NurseCallMatchElement.Equals)
                            {
                                if (match.MatchElement == this.Match.MatchElement)
                                {
                                    rangeSize += range;
                                }
                                else
                                {
                                    rangeSize += match.Range.Count;
                                }
                            }
                        }
                    }

                    // Over the limit, the error message embeds the limit and Match is left
                    // unchanged.
                    if (rangeSize > SystemLimits.MaxNurseCallRangeSize)
                    {
                        PopupControl.OwnerEdit.ErrorText = string.Format(Resources.IdNurseCallRangeSizeExceeded, SystemLimits.MaxNurseCallRangeSize);
                        return;
                    }
                }

                Match.Prefix = prefix;
                // Inverse is kept only with a prefix or valid range; a ticked Inverse with neither
                // is stored as false.
                Match.Inverse = ((!string.IsNullOrEmpty(prefix) || (isPotentialCurrentMatchRange)) ? nurseCallFieldMatchControl.Inverse : false);

                if (isPotentialCurrentMatchRange)
                {
                    Match.Range.Count = range;
                    Match.Range.IsNumeric = isNumeric;
                    // int.TryParse accepted surrounding whitespace, and the bounds are stored
                    // trimmed.
                    Match.Range.Lower = nurseCallFieldMatchControl.Lower.Trim();
                    Match.Range.Upper = nurseCallFieldMatchControl.Upper.Trim();
                }
                else
                {
                    // This also runs when Use Range was unticked, clearing any range the match
                    // held.
                    Match.Range.Count = 0;
                    Match.Range.IsNumeric = false;
                    Match.Range.Lower = string.Empty;
                    Match.Range.Upper = string.Empty;
                }
            }
        }
    }
}
