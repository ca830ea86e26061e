/*
 * Combines a rule tree, a rule settings panel and a sequence list into one editor. The host calls
 * the public methods, and each is passed on to the child that owns that data. Events from the tree
 * keep the settings panel and the sequence list matched to the selected rule. Any change in any
 * child raises this control's Modified event. SetControlDetail must be called first, because the
 * selection handlers pass the protocol stored there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Core;

namespace Teltetia.Gui.Controls
{
    public partial class NurseCallControl : UserControl
    {
        private World world;
        /// <summary>
        /// Stays null until SetControlDetail is called. It is given to the sequence list on every
        /// selection or action change.
        /// </summary>
        private NurseCallProtocolDefinition protocol;

        public NurseCallControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hidden from designer serialization and the property grid. The value is read from and
        /// written to the rule tree.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
        public TTSVoice DefaultVoice
        {
            get { return uxpNurseCallRuleTree.DefaultVoice; }
            set { uxpNurseCallRuleTree.DefaultVoice = value; }
        }
        /// <summary>
        /// The settings panel receives the world and the TTS flag, while the tree receives the
        /// world, the groups and the protocol. The sequence list gets its data later, from the
        /// selection events.
        /// </summary>
        public void SetControlDetail(World world, List<NurseCallGroup> groups, NurseCallProtocolDefinition protocol, bool isTTS2)
        {
            this.world = world;
            this.protocol = protocol;

            uxpNurseCallRuleSettings.SetControlDetail(world, isTTS2);
            uxpNurseCallRuleTree.SetControlDetail(world, groups, protocol);
        }

        /// <summary>
        /// The result comes only from the tree.
        /// </summary>
        public List<NurseCallGroup> SetEntityDetail()
        {
            return uxpNurseCallRuleTree.SetEntityDetail();
        }

        /// <summary>
        /// Returns the tree's list of validation messages. The other two children are not checked
        /// here.
        /// </summary>
        public List<string> ValidateFormDetails()
        {
            return uxpNurseCallRuleTree.ValidateFormDetails();
        }

        public void SelectedProtocolChanged(NurseCallProtocolDefinition nurseCallProtocolDefinition)
        {
        }

        /// <summary>
        /// Only the sequence list has its handlers released here.
        /// </summary>
        public void ReleaseEventHandlers()
        {
            uxpNurseCallSequenceList.ReleaseEventHandlers();
        }


        public event Action Modified;

        public void UpdateWorld(World world)
        {
            uxpNurseCallRuleSettings.UpdateWorld(world);
        }

        public void AddZone(Zone zone)
        {
            uxpNurseCallRuleSettings.AddZone(zone);
        }

        public void UpdateZone(Zone zone)
        {
            uxpNurseCallRuleSettings.UpdateZone(zone);
        }

        /// <summary>
        /// The zone is removed from the tree first and then from the settings panel, so both
        /// children stop referring to it.
        /// </summary>
        public void DeleteZone(Zone zone)
        {
            uxpNurseCallRuleTree.DeleteZone(zone);
            uxpNurseCallRuleSettings.DeleteZone(zone);
        }

        public void AddPageCode(PageCode pageCode)
        {
            uxpNurseCallRuleTree.AddPageCode(pageCode);
        }

        public void UpdatePageCode(PageCode pageCode)
        {
            uxpNurseCallRuleTree.UpdatePageCode(pageCode);
        }

        public void DeletePageCode(PageCode pageCode)
        {
            uxpNurseCallRuleTree.DeletePageCode(pageCode);
        }

        public void UpdateUniverse(Universe universe)
        {
            uxpNurseCallSequenceList.UpdateUniverse(universe);
        }

        /// <summary>
        /// Does nothing when nobody is subscribed.
        /// </summary>
        public void RaiseModifiedEvent()
        {
            if (Modified != null)
            {
                Modified();
            }
        }

        private void uxpNurseCallRuleTree_Modified()
        {
            RaiseModifiedEvent();
        }


        private void uxpNurseCallRuleTree_RuleAdded(NurseCallRule rule)
        {
            RaiseModifiedEvent();
        }

        /// <summary>
        /// The sequence list is refreshed with the updated rule before Modified is raised, so
        /// listeners see the updated list.
        /// </summary>
        private void uxpNurseCallRuleTree_RuleUpdated(NurseCallRule rule)
        {
            uxpNurseCallSequenceList.UpdateRule(rule);
            RaiseModifiedEvent();
        }

        private void uxpNurseCallRuleTree_RuleDeleted(NurseCallRule rule)
        {
            RaiseModifiedEvent();
        }

        /// <summary>
        /// Both a group and a rule are needed to show details. If either is null, both panels are
        /// cleared.
        /// </summary>
        private void uxpNurseCallRuleTree_SelectedRuleChanged(NurseCallGroup group, NurseCallRule rule)
        {
            if (group != null && rule != null)
            {
                uxpNurseCallSequenceList.SetControlDetail(protocol, rule);

                uxpNurseCallRuleSettings.SetSelectedRule(rule);
            }
            else
            {
                uxpNurseCallSequenceList.SetControlDetail(protocol, null);
                uxpNurseCallRuleSettings.SetSelectedRule(null);
            }
        }

        private void uxpNurseCallRuleTree_ActionTypeChanged(NurseCallActionType action, PageCode pageCode)
        {
            // A PageCode action leaves no rule to show, so both panels are cleared. Any other
            // action reloads them with the tree's current SelectedRule.
            if (action == NurseCallActionType.PageCode)
            {
                uxpNurseCallSequenceList.SetControlDetail(protocol, null);
                uxpNurseCallRuleSettings.SetSelectedRule(null);
            }
            else
            {
                uxpNurseCallSequenceList.SetControlDetail(protocol, uxpNurseCallRuleTree.SelectedRule);
                uxpNurseCallRuleSettings.SetSelectedRule(uxpNurseCallRuleTree.SelectedRule);
            }

            RaiseModifiedEvent();
        }

        /// <summary>
        /// Only the field is passed to the sequence list; the rule argument is not used.
        /// </summary>
        private void uxpNurseCallRuleTree_FieldUpdated(NurseCallRule rule, NurseCallField field)
        {
            uxpNurseCallSequenceList.UpdateRuleField(field);

            RaiseModifiedEvent();
        }

        private void uxpNurseCallRuleSettings_Modified()
        {
            RaiseModifiedEvent();
        }

        private void uxpNurseCallSequenceList_Modified()
        {
            RaiseModifiedEvent();
        }
    }
}
