/*
 * Lets the user choose which protocol field a sequence element uses. SetControlDetail stores the
 * context, lists every field of every TAP transaction in order, and selects the element's field.
 * Changing the selection writes the new field index back to the element and raises Modified.
 */
using System;
using System.Windows.Forms;
using Teltetia.Core;

namespace Teltetia.Gui.Controls
{
    public partial class FieldElementPanel : NurseCallSequenceElementPanel
    {
        public FieldElementPanel()
        {
            InitializeComponent();
        }

        public void SetControlDetail(NurseCallProtocolDefinition protocol, NurseCallRule rule, NurseCallSequenceElement element)
        {
            Protocol = protocol;
            Rule = rule;
            Element = element;

            BuildFieldList();

            // FieldIndex is used as a position in that flattened list, and this assignment also
            // fires the selection handler.
            fieldList.SelectedIndex = element.FieldIndex;
        }

        private void BuildFieldList()
        {
            fieldList.Items.Clear();
            foreach (NurseCallProtocolTapTransaction tapTransaction in Protocol.TapTransactions)
            {
                foreach (NurseCallProtocolField protocolField in tapTransaction.Fields)
                {
                    fieldList.Items.Add(protocolField);
                }
            }
        }

        private void OnFieldListSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!IgnoreChanges)
            {
                var field = fieldList.SelectedItem as NurseCallProtocolField;
                // Only a field different from the one already stored counts as a change.
                if (field != Protocol.GetField(Element.FieldIndex))
                {
                    Element.FieldIndex = Protocol.GetFieldIndex(field);
                    RaiseModifiedEvent();
                }
            }
        }
    }
}
