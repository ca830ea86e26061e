/*
 * Supplies design-time behaviour for the tab container. It accepts only PropertyTabPage children,
 * lets clicks on nav buttons reach the running control, and offers verbs to add pages and move
 * between them. Adding a page creates a sited button and page through the designer host inside one
 * transaction, links them with SetFlatButton, then adds and activates the page. Change
 * notifications bracket the edit so it is recorded and serialized. The navigation verbs forward to
 * the control's own methods.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.ComponentModel.Design;

namespace Teltetia.Gui.Base
{
    public class PropertyTabControlDesigner : ParentControlDesigner
    {
        /// <summary>
        /// Refuses any dropped control that is not a PropertyTabPage, so ordinary controls cannot
        /// land on the container itself.
        /// </summary>
        public override bool CanParent(Control control)
        {
            bool canParent = false;

            if (control is PropertyTabPage)
            {
                canParent = true;
            }

            return canParent;
        }

        public override bool CanParent(ControlDesigner controlDesigner)
        {
            if (controlDesigner is PropertyTabPageDesigner)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Walks down through nested children under the screen point until it reaches a
        /// PropertyTabButton or runs out. Returning true only for a nav button lets its click
        /// switch pages at design time, while every other click stays with the designer for
        /// selection.
        /// </summary>
        protected override bool GetHitTest(Point point)
        {
            Control child = Control.GetChildAtPoint(Control.PointToClient(point));

            while ((child != null) && !(child is PropertyTabButton))
                child = child.GetChildAtPoint(child.PointToClient(point));

            if ((child != null) && (child is PropertyTabButton))
                return true;

            return false;
        }

        /// <summary>
        /// The verb collection is rebuilt on each read.
        /// </summary>
        public override DesignerVerbCollection Verbs
        {
            get
            {
                DesignerVerbCollection verbs = new DesignerVerbCollection();
                verbs.Add(new DesignerVerb("Add Tab", new EventHandler(handleAddTab)));
                verbs.Add(new DesignerVerb("Next Tab", new EventHandler(handleNextTab)));
                verbs.Add(new DesignerVerb("Last Tab", new EventHandler(handleLastTab)));
                verbs.Add(new DesignerVerb("Prev Tab", new EventHandler(handlePrevTab)));
                verbs.Add(new DesignerVerb("Reset Buttons", new EventHandler(handleReset)));
                return verbs;
            }
        }

        // Delegates
        private void handleAddTab(object sender, EventArgs e)
        {
            PropertyTabControl pc = this.Control as PropertyTabControl;
            IDesignerHost host = (IDesignerHost)this.GetService(typeof(IDesignerHost));
            IComponentChangeService cs = (IComponentChangeService)GetService(typeof(IComponentChangeService));
            DesignerTransaction transaction = host.CreateTransaction("Add Tab Page");

            // Created through the host so the button is sited and gets serialized with the form.
            PropertyTabButton flatButton = (PropertyTabButton)host.CreateComponent(typeof(PropertyTabButton));

            // SetFlatButton below applies most of these settings again, replacing the size with
            // the control's nav button size and the image alignment with MiddleCenter. AddPage's
            // layout then moves the button to its slot.
            flatButton.Location = pc.NextButtonPos();
            flatButton.Appearance = Appearance.Button;
            flatButton.FlatStyle = FlatStyle.Flat;
            flatButton.ImageAlign = ContentAlignment.TopCenter;
            flatButton.Size = new System.Drawing.Size(64, 54);
            flatButton.TextAlign = ContentAlignment.BottomCenter;
            flatButton.UseVisualStyleBackColor = true;
            flatButton.BackColor = Color.Transparent;

            PropertyTabPage page = (PropertyTabPage)host.CreateComponent(typeof(PropertyTabPage));

            // The notifications around the edit let the designer record it for undo and mark the
            // control for serialization.
            cs.OnComponentChanging(pc, null);
            page.SetFlatButton(flatButton, pc);
            pc.AddPage(page);
            pc.ActivatePage(page);
            cs.OnComponentChanged(pc, null, null, null);
            transaction.Commit();
        }

        private void handleNextTab(object sender, EventArgs e)
        {
            (this.Control as PropertyTabControl).NextTab();
        }

        private void handlePrevTab(object sender, EventArgs e)
        {
            (this.Control as PropertyTabControl).PrevTab();
        }

        private void handleLastTab(object sender, EventArgs e)
        {
            (this.Control as PropertyTabControl).LastTab();
        }
        private void handleReset(object sender, EventArgs e)
        {
            (this.Control as PropertyTabControl).ResetToolStrip();
        }
    }

}
