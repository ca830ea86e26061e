using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Controls.DevicePanels;
using Teltetia.Resource;

namespace Teltetia.Gui.Wizards
{
    /// <summary>
    /// Makes call actions for a call line from its virtual control inputs in one go: the user ticks the inputs
    /// whose events (page codes, emergency page codes, other control input events) the caller may start, sets
    /// the call options once, and gets one call action per ticked input. CallActionLinePanel adds them to its
    /// grid, replacing any call action with the same id.
    /// </summary>
    public class CallActionWizard : Form
    {
        // The call action ids a user can type run from 1 to 9999; a line numbers its call actions from 1001.
        private const int FirstActionId = 1001;
        private const int MaxActionId = 9999;

        private readonly HardwareDevice device;
        private readonly List<CallActionProxy> existingCallActions;
        private readonly List<CallActionProxy> callActions = new List<CallActionProxy>();

        private readonly Label instructionLabel = new Label();
        private readonly CheckedListBox inputList = new CheckedListBox();
        private readonly Label optionsLabel = new Label();
        private readonly ComboBox actionComboBox = new ComboBox();
        private readonly CheckBox pageNowPromptCheckBox = new CheckBox();
        private readonly CheckBox pageEndingPromptCheckBox = new CheckBox();
        private readonly CheckBox pageRecordedPromptCheckBox = new CheckBox();
        private readonly CheckBox transmitAfterHangUpCheckBox = new CheckBox();
        private readonly Button okButton = new Button();
        private readonly Button cancelButton = new Button();

        /// <summary>
        /// Offers the control inputs that are assigned an event; the existing call actions keep their ids for the
        /// inputs they already serve.
        /// </summary>
        public CallActionWizard(HardwareDevice device, List<VirtualControlInputLogicEventProxy> controlInputs, List<CallActionProxy> existingCallActions)
        {
            this.device = device;
            this.existingCallActions = existingCallActions ?? new List<CallActionProxy>();

            BuildLayout();

            // Page code events first, then emergency page code events, then every other event, each in channel order.
            IEnumerable<VirtualControlInputLogicEventProxy> assigned = (controlInputs ?? new List<VirtualControlInputLogicEventProxy>())
                .Where(p => p.InputEventType != LogicInputEventType.None)
                .OrderBy(p => EventGroup(p.InputEventType))
                .ThenBy(p => p.ChannelNumber);
            foreach (VirtualControlInputLogicEventProxy proxy in assigned)
            {
                inputList.Items.Add(new InputItem(proxy));
            }
        }

        /// <summary>
        /// The call actions made when the wizard closed with OK, in the order of the ticked inputs.
        /// </summary>
        public List<CallActionProxy> CallActions
        {
            get { return callActions; }
        }

        /// <summary>
        /// The id a call action for that control input gets: the id of the call action that already serves the
        /// input, else the first id from 1001 up that no call action uses (wrapping to 1 past 9999).
        /// </summary>
        public static int ComputeActionId(DeviceControlInput controlInput, IEnumerable<int> idsInUse, IEnumerable<CallActionProxy> existing)
        {
            CallActionProxy serving = existing.FirstOrDefault(p => p.ControlInputProxy != null && controlInput != null && p.ControlInputProxy.DeviceControlInput == controlInput);
            if (serving != null)
            {
                return serving.ActionId;
            }

            HashSet<int> used = new HashSet<int>(idsInUse);
            for (int id = FirstActionId; id <= MaxActionId; id++)
            {
                if (!used.Contains(id)) return id;
            }
            for (int id = 1; id < FirstActionId; id++)
            {
                if (!used.Contains(id)) return id;
            }
            return MaxActionId;
        }

        private static int EventGroup(LogicInputEventType type)
        {
            switch (type)
            {
                case LogicInputEventType.PageCode:
                    return 0;
                case LogicInputEventType.EmergencyPageCode:
                    return 1;
                default:
                    return 2;
            }
        }

        private void BuildLayout()
        {
            Text = Resources.IdCallActionWizard;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(460, 440);

            instructionLabel.Text = Resources.IdCallActionWizardControlInputEventsInstruction;
            instructionLabel.SetBounds(12, 12, 436, 32);

            inputList.CheckOnClick = true;
            inputList.SetBounds(12, 48, 436, 200);

            optionsLabel.Text = Resources.IdCallActionWizardCallOptionsInstruction;
            optionsLabel.SetBounds(12, 256, 436, 20);

            actionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (ControlInputAction action in Enum.GetValues(typeof(ControlInputAction)))
            {
                actionComboBox.Items.Add(action);
            }
            if (actionComboBox.Items.Count > 0) actionComboBox.SelectedIndex = 0;
            actionComboBox.SetBounds(12, 280, 200, 21);

            pageNowPromptCheckBox.Text = Resources.IdPageNowPrompt;
            pageNowPromptCheckBox.SetBounds(12, 308, 436, 20);
            pageEndingPromptCheckBox.Text = Resources.IdPageEndingPrompt;
            pageEndingPromptCheckBox.SetBounds(12, 330, 436, 20);
            pageRecordedPromptCheckBox.Text = Resources.IdPageRecordedPrompt;
            pageRecordedPromptCheckBox.SetBounds(12, 352, 436, 20);
            transmitAfterHangUpCheckBox.Text = Resources.IdTransmitPageAfterHangUp;
            transmitAfterHangUpCheckBox.SetBounds(12, 374, 436, 20);

            okButton.Text = "OK";
            okButton.SetBounds(292, 404, 75, 25);
            okButton.Click += OnOkClicked;
            cancelButton.Text = Resources.IdCancel;
            cancelButton.SetBounds(373, 404, 75, 25);
            cancelButton.DialogResult = DialogResult.Cancel;

            AcceptButton = okButton;
            CancelButton = cancelButton;
            Controls.AddRange(new Control[] { instructionLabel, inputList, optionsLabel, actionComboBox,
                pageNowPromptCheckBox, pageEndingPromptCheckBox, pageRecordedPromptCheckBox, transmitAfterHangUpCheckBox,
                okButton, cancelButton });
        }

        private void OnOkClicked(object sender, EventArgs e)
        {
            if (inputList.CheckedItems.Count == 0)
            {
                MessageBox.Show(this, Resources.IdCallActionWizardNoVirtualControlInputIsSelected, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            callActions.Clear();
            List<int> idsInUse = existingCallActions.Select(p => p.ActionId).ToList();
            ControlInputAction action = actionComboBox.SelectedItem is ControlInputAction ? (ControlInputAction)actionComboBox.SelectedItem : default(ControlInputAction);

            foreach (InputItem item in inputList.CheckedItems)
            {
                int actionId = ComputeActionId(item.Proxy.DeviceControlInput, idsInUse, existingCallActions);
                idsInUse.Add(actionId);

                CallAction callAction = new CallAction()
                {
                    ActionId = actionId,
                    ControlInput = item.Proxy.DeviceControlInput,
                    Action = action,
                    IsPageNowPromptEnabled = pageNowPromptCheckBox.Checked,
                    IsPageEndingPromptEnabled = pageEndingPromptCheckBox.Checked,
                    IsPageRecordedPromptEnabled = pageRecordedPromptCheckBox.Checked,
                    IsTransmitPageAfterHangUp = transmitAfterHangUpCheckBox.Checked
                };
                callActions.Add(new CallActionProxy(callAction, item.Proxy, true));
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// A control input shown with its event: "channel - name: event".
        /// </summary>
        private sealed class InputItem
        {
            public InputItem(VirtualControlInputLogicEventProxy proxy) { Proxy = proxy; }

            public VirtualControlInputLogicEventProxy Proxy { get; private set; }

            public override string ToString()
            {
                string value = Proxy.InputEventValue != null ? Proxy.InputEventValue.ToString() : EnumHelper.GetDescription(Proxy.InputEventType);
                return string.Format("{0}: {1}", Proxy, value);
            }
        }
    }
}
