/*
 * Adds a Delete Tab verb to each page at design time. Inside one transaction it removes the page
 * from its container, destroys the page's button and the page through the designer host, and
 * selects a neighbouring page. A page not hosted in a container is only disposed. Change
 * notifications bracket the edits so they are recorded and serialized.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;

using Teltetia.Gui.Base;



namespace Teltetia.Gui.Base
{
    public class PropertyTabPageDesigner : ParentControlDesigner
    {
        public override DesignerVerbCollection Verbs
        {
            get
            {
                DesignerVerbCollection verbs = new DesignerVerbCollection();
                verbs.Add(new DesignerVerb("Delete Tab", new EventHandler(DeleteTabPage)));
                return verbs;
            }
        }

        private void DeleteTabPage(object sender, EventArgs e)
        {
            PropertyTabPage page = this.Control as PropertyTabPage;

            IDesignerHost host = (IDesignerHost)this.GetService(typeof(IDesignerHost));
            IComponentChangeService cs = (IComponentChangeService)this.GetService(typeof(IComponentChangeService));

            DesignerTransaction transaction = host.CreateTransaction("Delete Tab");

            // The page's parent is the inner tab control, whose parent is the container.
            if (page.Parent.Parent is PropertyTabControl)
            {
                int index;
                PropertyTabControl tpc = page.Parent.Parent as PropertyTabControl;
                cs.OnComponentChanging(tpc, null);
                // Get rid of the flat button
                index = tpc.TabPages.IndexOf(page);
                tpc.RemovePage(page);
                cs.OnComponentChanged(tpc, null, null, null);
                host.DestroyComponent(page.NavFlatButton);
                // Get rid of the page
                host.DestroyComponent(page);
                // Select the page 
                if (index >= 0 && index < tpc.TabPages.Count)
                {
                    tpc.ActivatePage(index);
                }
                else if (tpc.TabPages.Count > 0)
                {
                    tpc.ActivatePage(tpc.TabPages.Count - 1);
                }
                tpc.LayOutNav();
            }
            else
            {
                // Outside a container the page is only disposed, still wrapped in change
                // notifications.
                cs.OnComponentChanging(page, null);
                page.Dispose();
                cs.OnComponentChanged(page, null, null, null);
            }

            transaction.Commit();
        }
    }

}
