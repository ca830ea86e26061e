/*
 * Shows a checkable tree with one root node for the assigned World. Under it is one child per
 * control handle whose InputSource equals ControlHandleType. Assigning World rebuilds the tree.
 * When no handle matches, the tree is left empty and worldNode becomes null. After
 * AttachEventHandlers, ObserverService notifications add, remove and rename child nodes, so
 * ReleaseEventHandlers must be called to undo those subscriptions. Each child's Tag holds a
 * ControlHandleNode, and the selection property reads and writes the checked children through it.
 * Every check change raises Dirtied.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Controls
{
    public class ControlHandleSelectionPanel : CheckedTreeControlDevEx, IControlWithExternalEventHandlers
    {
        private World world;
        private DevExpress.XtraTreeList.Nodes.TreeListNode worldNode;
        public event EventHandler Dirtied;

        /// <summary>
        /// The filter is read when the tree is loaded and when events arrive. Set it before World,
        /// because changing it later does not rebuild the tree.
        /// </summary>
        private ControlHandleInputSource controlHandleInputSource = ControlHandleInputSource.ControlInput;

        public ControlHandleSelectionPanel() : base() { AfterCheckNode += OnAfterNodeChecked; }

        /// <summary>
        /// Assigning a world, including null, rebuilds the tree at once through LoadControl.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public World World { get { return world; } set { world = value; LoadControl(); } }

        public ControlHandleInputSource ControlHandleType { get { return controlHandleInputSource; } set { controlHandleInputSource = value; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ControlHandle> SelectedControlHandles
        {
            get
            {
                List<ControlHandle> selectedControlHandleList = new List<ControlHandle>();

                // Only direct children of the root are checked, so an empty tree returns an empty
                // list.
                if (worldNode != null)
                {
                    foreach (DevExpress.XtraTreeList.Nodes.TreeListNode controlHandleNode in worldNode.Nodes)
                    {
                        if (controlHandleNode.Checked)
                        {
                            ControlHandleNode controlHandle = (ControlHandleNode)controlHandleNode.Tag;
                            selectedControlHandleList.Add(controlHandle.ControlHandle);
                        }
                    }
                }

                return selectedControlHandleList;
            }
            set
            {
                // Replaces the whole selection. Handles with no node in the tree are skipped
                // without error. The finally block makes sure EndUnboundLoad always pairs with
                // BeginUnboundLoad.
                try
                {
                    BeginUnboundLoad();
                    UncheckAll();

                    foreach (ControlHandle controlHandle in value)
                    {
                        DevExpress.XtraTreeList.Nodes.TreeListNode controlHandleNode = FindControlHandleNode(controlHandle);
                        if (controlHandleNode != null)
                        {
                            controlHandleNode.Checked = true;
                            UpdateParentNodes(controlHandleNode);
                        }
                    }
                }
                finally
                {
                    EndUnboundLoad();
                }
            }
        }

        private void LoadControl()
        {
            // A null world leaves the tree empty and worldNode null.
            if (world == null)
            {
                Clear();
                return;
            }

            try
            {
                BeginUnboundLoad();
                ClearNodes();
                CreateWorldNode();

                foreach (ControlHandle controlHandle in World.ControlHandles)
                {
                    AddControlHandle(worldNode, controlHandle);
                }

                // If the filter matched no handle, the root node is dropped as well. For example,
                // a world whose handles all use a different input source shows an empty tree.
                if (!worldNode.HasChildren)
                {
                    Clear();
                }
                else
                {
                    worldNode.ExpandAll();
                }
            }
            finally
            {
                EndUnboundLoad();
            }
        }

        private void CreateWorldNode()
        {
            // A parent id of -1 makes this a root node. Its Tag holds the World itself, not a
            // ControlHandleNode.
            worldNode = AppendNode(new object[] { world.Name }, -1, world);
        }

        private void AddControlHandle(DevExpress.XtraTreeList.Nodes.TreeListNode worldNode, ControlHandle controlHandle)
        {
            // Only handles matching the filter get a node. Every child must be added here, because
            // other methods cast each child's Tag to ControlHandleNode.
            if (controlHandle.InputSource == ControlHandleType)
            {
                ControlHandleNode controlHandleNode = new ControlHandleNode(controlHandle);
                AppendNode(new object[] { controlHandle.Name }, worldNode.Id, controlHandleNode);
            }
        }

        public void UpdateWorldName(World world, string name)
        {
            // Relabels the root node and replaces its Tag. Does nothing while the tree is empty.
            if (worldNode != null)
            {
                worldNode.SetValue(0, name);
                worldNode.Tag = world;
            }
        }

        /// <summary>
        /// Pair each call with ReleaseEventHandlers, or the handlers stay subscribed to
        /// ObserverService.
        /// </summary>
        public void AttachEventHandlers()
        {
            ObserverService.ControlHandleAdded += OnControlHandleAdded;
            ObserverService.ControlHandleDeleted += OnControlHandleDeleted;
            ObserverService.ControlHandleUpdated += OnControlHandleUpdated;
            ObserverService.ControlHandleInputSourceChanged += OnControlHandleInputSourceChanged;
        }

        public void ReleaseEventHandlers()
        {
            ObserverService.ControlHandleAdded -= OnControlHandleAdded;
            ObserverService.ControlHandleDeleted -= OnControlHandleDeleted;
            ObserverService.ControlHandleUpdated -= OnControlHandleUpdated;
            ObserverService.ControlHandleInputSourceChanged -= OnControlHandleInputSourceChanged;
        }

        private DevExpress.XtraTreeList.Nodes.TreeListNode FindControlHandleNode(ControlHandle controlHandle)
        {
            if (worldNode != null)
            {
                // A linear scan of the root's children. Returns null when the tree is empty or the
                // handle is not shown.
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in worldNode.Nodes)
                {
                    if (((ControlHandleNode)node.Tag).ControlHandle == controlHandle)
                    {
                        return node;
                    }
                }
            }

            return null;
        }

        private void OnControlHandleAdded(object sender, UniverseEntityEventArgs e)
        {
            ControlHandle controlHandle = (ControlHandle)e.UniverseEntity;
            // The duplicate check stops one handle from appearing twice when an add follows an
            // input-source change. Only a handle of this panel's own world is listed.
            if ((controlHandle.World == world) && (FindControlHandleNode(controlHandle) == null) && (controlHandle.InputSource == ControlHandleType))
            {
                // The root is created again when the tree had been cleared because it had no
                // children.
                if (worldNode == null)
                {
                    CreateWorldNode();
                }

                AddControlHandle(worldNode, controlHandle);
                worldNode.ExpandAll();
            }
        }

        private void OnControlHandleDeleted(object sender, UniverseEntityEventArgs e)
        {
            ControlHandle controlHandle = (ControlHandle)e.UniverseEntity;
            DevExpress.XtraTreeList.Nodes.TreeListNode node = FindControlHandleNode(controlHandle);
            if (node != null)
            {
                DeleteNode(node);
                // Removing the last handle also removes the root, so the tree goes back to empty.
                if (!worldNode.HasChildren)
                {
                    Clear();
                }
            }
        }

        private void Clear()
        {
            ClearNodes();
            worldNode = null;
        }

        private void OnControlHandleUpdated(object sender, UniverseEntityEventArgs e)
        {
            ControlHandle controlHandle = (ControlHandle)e.UniverseEntity;
            // Renames the node's caption only. A handle not shown in the tree is ignored.
            if (controlHandle.InputSource == ControlHandleType)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode node = FindControlHandleNode(controlHandle);
                if (node != null)
                {
                    node.SetValue(0, controlHandle.Name);
                }
            }
        }

        private void OnControlHandleInputSourceChanged(object sender, ControlHandleInputSourceEventArgs e)
        {
            // A handle that leaves this panel's ControlHandleType is removed; one that takes it is
            // added.
            if (e.InputSource != ControlHandleType)
            {
                // The add path also checks the handle's own InputSource, so it adds a node only
                // when the handle already reports the new source.
                OnControlHandleDeleted(this, new UniverseEntityEventArgs(e.ControlHandle));
            }
            else
            {
                OnControlHandleAdded(this, new UniverseEntityEventArgs(e.ControlHandle));
            }
        }

        private void OnAfterNodeChecked(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            // Fires on every check or uncheck, whether the user or code changed it.
            OnDirtied();
        }

        private void OnDirtied()
        {
            if (Dirtied != null)
            {
                Dirtied(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A holder for a ControlHandle, stored in each child node's Tag so the panel can map nodes
        /// back to handles.
        /// </summary>
        public class ControlHandleNode
        {
            //----------------------------------------------------------------------------------------------------
            // Private members
            //----------------------------------------------------------------------------------------------------
            private ControlHandle controlHandle = null;

            //----------------------------------------------------------------------------------------------------
            public ControlHandleNode(ControlHandle controlHandle) : base()
            {
                this.controlHandle = controlHandle;
            }

            
            //----------------------------------------------------------------------------------------------------
            // Public Properties
            //----------------------------------------------------------------------------------------------------
            public ControlHandle ControlHandle { get { return controlHandle; } }
            
        }
    }
}
