/*
 * Edits a sequence element's custom text through a drop-down popup that holds a multiline text
 * box. The popup is loaded from Element.Text when it opens. When it closes, the text is written
 * back with line breaks removed, shown as the tooltip and reported through Modified unless
 * IgnoreChanges is set. The edit's displayed text always comes from the element, not from the
 * editor's value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Teltetia.Core;
using Environment = System.Environment;

namespace Teltetia.Gui.Controls
{
    public partial class TextElementPanel : NurseCallSequenceElementPanel
    {
        private TextBox popupControlTextBox;
        private PopupContainerControl containerControl;

        public TextElementPanel()
        {
            InitializeComponent();

            popupControlTextBox = new TextBox();
            popupControlTextBox.Dock = DockStyle.Fill;
            popupControlTextBox.Multiline = true;
            // Limits what the user types or pastes, but text set from code is not cut.
            popupControlTextBox.MaxLength = 250;
            popupControlTextBox.KeyPress += OnTextBoxKeyPress;

            containerControl = new PopupContainerControl();
            containerControl.Controls.Add(popupControlTextBox);

            customText.Properties.PopupControl = containerControl;
            customText.QueryResultValue += OnQueryResultValue;
            customText.QueryPopUp += OnQueryPopUp;
            customText.CustomDisplayText += OnCustomDisplayText;
            customText.Properties.PopupFormMinSize = new System.Drawing.Size(200, 200);

            customText.ShowToolTips = true;
        }

        private void OnTextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallows Enter so typing adds no line break, while pasted breaks are stripped when
            // the popup closes.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        private void OnCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // The edit can paint before SetControlDetail sets Element.
            if (Element != null)
            {
                e.DisplayText = Element.Text;
            }
        }

        private void OnQueryPopUp(object sender, CancelEventArgs e)
        {
            popupControlTextBox.Text = Element.Text;
        }

        private void OnQueryResultValue(object sender, QueryResultValueEventArgs e)
        {
            // Removes only Environment.NewLine sequences, so on Windows "Bed\r\n12" becomes
            // "Bed12".
            var value = popupControlTextBox.Text.Replace(Environment.NewLine, string.Empty);
            if (!value.Equals(Element.Text, StringComparison.Ordinal))
            {
                Element.Text = value;
                customText.ToolTip = Element.Text;
                if (!IgnoreChanges)
                {
                    RaiseModifiedEvent();
                }
            }
        }

        public void SetControlDetail(NurseCallRule rule, NurseCallSequenceElement element)
        {
            Rule = rule;
            Element = element;
            customText.ToolTip = element.Text;
        }
    }

    public partial class DialogPopupContainerEdit : PopupContainerEdit
    {

    }

}
