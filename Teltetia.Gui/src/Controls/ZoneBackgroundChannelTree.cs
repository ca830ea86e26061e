/*
 * Shows a checkable DevExpress tree of a world's background audio inputs: one root node for the
 * world, a child node per VI6 device or CobraNet input that has at least one eligible channel, and
 * a leaf per channel. SetControlDetail rebuilds the whole tree, while the Add, Update and Remove
 * methods patch single device nodes later. The private channels list is kept in step with the leaf
 * nodes, and SetChannelState indexes into it. Nodes are matched to their objects through each
 * node's Tag, by reference, and a custom comparer orders the nodes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;

using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;
using Teltetia.Gui.Commands;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// A device node is kept only while it has channel children, and the root is kept only while it
    /// has device children, so an empty tree always means worldNode is null.
    /// </summary>
    public class ZoneBackgroundChannelTree : CheckedTreeControlDevEx
    {
        public event EventHandler AfterModified;

        private World                       world;
        private TreeListNode                worldNode;
        /// <summary>
        /// Every channel that currently has a leaf node, in the order the leaves were added rather
        /// than the order they are shown.
        /// </summary>
        private List<IAudioInputChannel>    channels = new List<IAudioInputChannel>();
        private List<IAudioInputChannel>    selectedChannels = new List<IAudioInputChannel>();

        public ZoneBackgroundChannelTree()
            : base()
        {
            // Sorting is switched on here, but the order between nodes comes from
            // OnTreeCompareNodeValues rather than from the cell text.
            FirstColumn.SortOrder = SortOrder.Ascending;

            base.CompareNodeValues += new CompareNodeValuesEventHandler( OnTreeCompareNodeValues ) ;
        }

        [Browsable( false ) , DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public List<IAudioInputChannel>     Channels
        {
            get 
            { 
                return channels; 
            }
        }

        [Browsable( false ) , DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public List<IAudioInputChannel>     SelectedChannels
        {
            get { return selectedChannels;  }
            // The checks are applied before the null test, so a null value leaves both the tree
            // checks and the stored list as they were.
            set
            {
                CheckSelectedNodes( value );
                if ( value != null )
                {
                    selectedChannels = value;
                }
            }
        }
        
        [Browsable( false ) , DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public World                        World
        {
            get { return world; }
        }
 
        private void LoadTree( List<VI6> devices , List<UpdatableCobraNetBackgroundInput> audias )
        {
            // Resets the root and the channels list first, so calling this again replaces the tree
            // instead of adding to it.
            Clear();

            CreateWorldNode();
            foreach( VI6 device in devices )
            {
                AddVI6Node( device );
            }

            foreach( UpdatableCobraNetBackgroundInput audio in audias )
            {
                AddCobranetInput( audio );
            }

            // If no device contributed a channel, the bare root node is dropped as well.
            if ( worldNode.HasChildren )
            {
                ExpandAll();
            }
            else
            {
                this.Clear();
            }
        }

        /// <summary>
        /// Two channel leaves sort by BundleChannel, and two CobraNet nodes sort by Bundle. When
        /// only one node is a CobraNet input, that node sorts after the other, so VI6 device nodes
        /// appear before CobraNet nodes under the root. For any other pair, e.Result is left
        /// untouched.
        /// </summary>
        private void OnTreeCompareNodeValues( object sender , CompareNodeValuesEventArgs e )
        {
            IAudioInputChannel      channel1 = e.Node1.Tag as IAudioInputChannel;
            IAudioInputChannel      channel2 = e.Node2.Tag as IAudioInputChannel;

            // if the Tag is non null check the IDs
            if( ( channel1 != null ) && ( channel2 != null ) )
            {
                e.Result = channel1.BundleChannel.CompareTo( channel2.BundleChannel );
            }
            else
            {
                // handles sorting for the audia inputs
                UpdatableCobraNetBackgroundInput    audio1 = e.Node1.Tag as UpdatableCobraNetBackgroundInput;
                UpdatableCobraNetBackgroundInput    audio2 = e.Node2.Tag as UpdatableCobraNetBackgroundInput;

                if ( audio1 != null )
                {
                    if ( audio2 != null )
                    {
                        e.Result = audio1.Bundle.CompareTo( audio2.Bundle );
                    }
                    else
                    {
                        // Node1 is a CobraNet input and node2 is not, so node1 goes after node2.
                        e.Result = 1;
                    }
                }
                else if ( audio2 != null )
                {
                    e.Result = -1;
                }
            }
        }

        private void CreateWorldNode()
        {
            // Parent id -1 makes this a root node. It needs the world field set first, through
            // SetControlDetail.
            worldNode = AppendNode( new object[] { world.Name }, -1, world );
        }

        private void Clear()
        {
            worldNode = null;
            this.ClearNodes();
            // selectedChannels is not cleared here, so the selection list survives a rebuild.
            channels.Clear();
        }


        // node manipulators
        private void AddVI6Node( VI6 device )
        {
            TreeListNode deviceNode = AppendNode( new object[] { CreateVI6DisplayText( device ) }, worldNode.Id, device );

            // create the nodes for each input channel
            foreach ( DeviceAudioInputChannel channel in device.InputChannels )
            {
                if ( channel.InputChannelType == InputChannelType.Background )
                {
                    AddChannelNode( deviceNode, channel );
                }
            }

            if ( deviceNode.HasChildren )
            {
                deviceNode.ExpandAll();
            }
            else
            {
                // A device with no background channels is removed right after being appended, so
                // it never shows as an empty branch.
                worldNode.Nodes.Remove( deviceNode );
            }
        }

        private TreeListNode AddChannelNode( TreeListNode deviceNode, IAudioInputChannel channel )
        {
            // Adding to the list and creating the node in one place keeps the channels list
            // matched to the leaves.
            channels.Add( channel );

            return AppendNode( new object[] { channel.Name }, deviceNode.Id, channel );
        }

        /// <summary>
        /// Searches two levels below the root, across every device node, so it finds a channel
        /// whichever device node holds it.
        /// </summary>
        private TreeListNode FindAudioChannelNode( IAudioInputChannel compareChannel )
        {
            if ( worldNode != null )
            {
                // iterate over the device nodes
                foreach ( TreeListNode vi6Node in worldNode.Nodes )
                {
                    // iterate over the input channels
                    foreach ( TreeListNode channelNode in vi6Node.Nodes )
                    {
                        if ( (IAudioInputChannel)channelNode.Tag == compareChannel )
                        {
                            return channelNode;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Looks only at the root's direct children and matches the exact VI6 instance.
        /// </summary>
        private TreeListNode FindVI6Node( VI6 vi6 )
        {
            if ( worldNode != null )
            {
                // iterate over the VI6 Nodes
                foreach ( TreeListNode vi6Node in worldNode.Nodes )
                {
                    VI6 compareVI6 = vi6Node.Tag as VI6;
                    if ( ( compareVI6 != null ) && ( compareVI6 == vi6 ) )
                    {
                        return vi6Node;
                    }
                }
            }

            return null;
        }


        private TreeListNode FindAudiaNode( UpdatableCobraNetBackgroundInput cobranetInput )
        {
            if ( worldNode != null )
            {
                // iterate over the device nodes
                foreach ( TreeListNode vi6Node in worldNode.Nodes )
                {
                    UpdatableCobraNetBackgroundInput device = vi6Node.Tag as UpdatableCobraNetBackgroundInput;
                    if ( ( device != null ) && ( device == cobranetInput ) )
                    {
                        return vi6Node;
                    }
                }
            }

            return null;
        }

        private string CreateVI6DisplayText( VI6 vi6 )
        {
            // The device id is printed as two hexadecimal digits: for example, Id 10 shows as
            // "0A".
            return string.Format( "[{0}:{1:X2}] {2}" , Resources.IdVI6 , vi6.Id , vi6.Name );
        }

        private string CreateAudiaDeviceDisplayText( UpdatableCobraNetBackgroundInput audia )
        {
            // The bundle is printed as at least two decimal digits: for example, bundle 7 shows as
            // "07".
            return string.Format( "[{0}:{1:D2}] {2}" , Resources.IdCobranet , audia.Bundle , audia.Name );
        }

        private void OnAfterModified()
        {
            if ( AfterModified != null )
            {
                // Raised with null event arguments.
                AfterModified( this , null );
            }
        }

        /// <summary>
        /// Entry point for a full reload: stores the world that CreateWorldNode names, then
        /// rebuilds every node from the given lists.
        /// </summary>
        public void SetControlDetail( World world , List<VI6> devices , List<UpdatableCobraNetBackgroundInput> audias )
        {
            this.world = world;
            LoadTree( devices , audias );
        }

        public void CheckSelectedNodes( List<IAudioInputChannel> channels )
        {
            // A null list changes nothing. Otherwise every check is cleared first, so only the
            // listed channels end up checked, and listed channels without a leaf are skipped.
            if ( channels != null )
            {
                try
                {
                    // The try/finally makes EndUpdate run even if a lookup throws, so the control
                    // does not stay stuck in update mode.
                    BeginUpdate();
                    UncheckAll();

                    foreach ( IAudioInputChannel compareChannel in channels )
                    {
                        TreeListNode channelNode = FindAudioChannelNode( compareChannel );
                        if ( channelNode != null )
                        {
                            channelNode.Checked = true;
                        }
                    }
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Creates the root on demand, for a device added after the tree was emptied.
        /// </summary>
        public void AddVI6( VI6 vi6 )
        {
            if ( worldNode == null )
            {
                CreateWorldNode();
            }

            AddVI6Node( vi6 );

            if ( worldNode.HasChildren )
            {
                ExpandAll();
            }
            else
            {
                // The new device had no background channels and the root was just created for it,
                // so the tree goes back to empty.
                this.Clear();
            }
        }

        public void UpdateVI6( VI6 vi6 )
        {
            // Counts the device's current Background channels to decide whether it belongs in the
            // tree at all.
            int numInputs = 0;
            foreach ( DeviceAudioInputChannel inputChannel in vi6.InputChannels )
            {
                if ( inputChannel.InputChannelType == InputChannelType.Background )
                {
                    numInputs++;
                }
            }

            TreeListNode vi6Node = FindVI6Node( vi6 );

            // A device that has background channels but no node is added whole. It is then looked
            // up again, because AddVI6 does not return the node.
            if ( ( numInputs > 0 ) && ( vi6Node == null ) )
            {
                AddVI6( vi6 );
                vi6Node = FindVI6Node( vi6 );
            }

            // The node is still null only when the device has no background channels and was not
            // already shown.
            if ( vi6Node != null )
            {
                vi6Node.SetValue( 0 , CreateVI6DisplayText( vi6 ) );

                foreach ( DeviceAudioInputChannel inputChannel in vi6.InputChannels )
                {
                    TreeListNode channelNode = FindAudioChannelNode( inputChannel );

                    // A channel without a leaf gets one only if it is now a background channel.
                    if ( channelNode == null )
                    {
                        // add the channel node
                        if ( inputChannel.InputChannelType == InputChannelType.Background )
                        {
                            AddChannelNode( vi6Node , inputChannel );
                        }
                    }
                    else
                    {
                        if ( inputChannel.InputChannelType == InputChannelType.Background )
                        {
                            channelNode.SetValue( 0 , inputChannel.Name );
                        }
                        else
                        {
                            // A channel that is no longer of type Background loses both its leaf
                            // and its entry in the channels list.
                            vi6Node.Nodes.Remove( channelNode );
                            channels.Remove( inputChannel );
                        }

                        // With no background inputs left, the whole device node is removed through
                        // RemoveVI6.
                        if ( numInputs == 0 )
                        {
                            RemoveVI6( vi6 );
                        }
                    }
                }
            }
        }

        public void RemoveVI6( VI6 vi6 )
        {
            TreeListNode vi6Node = FindVI6Node( vi6 );
            if ( vi6Node != null )
            {
                // The channel entries are removed from the list before the device node goes, while
                // its child nodes can still be walked.
                RemoveChannelsOf( vi6Node );
                worldNode.Nodes.Remove( vi6Node );

                // Removing the last device also removes the root and resets the tree to empty.
                if ( !worldNode.HasChildren )
                {
                    // remove the whole shebang
                    this.Clear();
                }
                else
                {
                    // update the parent node state
                    UpdateParentNodes( worldNode.Nodes[0] );
                }
            }
        }

        /// <summary>
        /// Returns the new device node, or null when no channel is both of type Background and
        /// Active. In that case the node is appended and then removed at once.
        /// </summary>
        public TreeListNode AddCobranetInput( UpdatableCobraNetBackgroundInput cobranetInput )
        {
            if ( worldNode == null )
            {
                CreateWorldNode();
            }

            string displayText = CreateAudiaDeviceDisplayText( cobranetInput );

            TreeListNode audiaNode = AppendNode( new object[] { displayText } , worldNode.Id , cobranetInput );
            foreach( UpdatableCobraNetAudioInputBundleChannel channel in cobranetInput.InputChannels.Values )
            {
                if ( ( channel.InputChannelType == InputChannelType.Background ) && ( channel.Active ) )
                {
                    AddChannelNode( audiaNode, channel );
                }
            }

            if ( audiaNode.HasChildren )
            {
                audiaNode.ExpandAll();
            }
            else
            {
                worldNode.Nodes.Remove( audiaNode );
                audiaNode = null ;
            }

            return audiaNode;
        }


        /// <summary>
        /// Adds the input when it has no node yet, then syncs its label and each channel with the
        /// current data. When the input ends up with no eligible channels, its node is removed.
        /// </summary>
        public void UpdateCobranetInput( UpdatableCobraNetBackgroundInput cobranetInput )
        {
            TreeListNode audiaNode = FindAudiaNode( cobranetInput );
            if ( audiaNode == null )
            {
                // This may return null when no channel qualifies, and then the rest of the update
                // is skipped.
                audiaNode = AddCobranetInput( cobranetInput );
            }

            if ( audiaNode != null )
            {
                audiaNode.SetValue( 0 , CreateAudiaDeviceDisplayText( cobranetInput ) );

                foreach ( UpdatableCobraNetAudioInputBundleChannel channel in cobranetInput.InputChannels.Values )
                {
                    TreeListNode channelNode = FindAudioChannelNode( channel );

                    if ( channelNode == null )
                    {
                        // add the channel node
                        if ( ( channel.InputChannelType == InputChannelType.Background ) && ( channel.Active ) )
                        {
                            AddChannelNode( audiaNode , channel );
                        }
                    }
                    else
                    {
                        // A channel stays in the tree only while it is both of type Background and
                        // Active. Failing either test drops its leaf and its list entry.
                        if ( ( channel.InputChannelType == InputChannelType.Background ) && ( channel.Active ) )
                        {
                            channelNode.SetValue( 0 , channel.Name );
                        }
                        else
                        {
                            audiaNode.Nodes.Remove( channelNode );
                            channels.Remove( channel );
                        }
                    }
                }

                if ( !audiaNode.HasChildren )
                {
                    // Goes through RemoveCobranetInput so that an emptied root is cleared too.
                    RemoveCobranetInput( cobranetInput );
                }
                else
                {
                    worldNode.ExpandAll();
                }
            }
        }

        public void RemoveCobranetInput( UpdatableCobraNetBackgroundInput cobranetInput )
        {
            TreeListNode audiaNode = FindAudiaNode( cobranetInput );
            if ( audiaNode != null )
            {
                RemoveChannelsOf( audiaNode );
                worldNode.Nodes.Remove( audiaNode );

                if ( !worldNode.HasChildren )
                {
                    // remove the whole shebang
                    this.Clear();
                }
                else
                {
                    // update the parent node state
                    UpdateParentNodes( worldNode.Nodes[0] );
                }
            }
        }



        private void RemoveChannelsOf( TreeListNode deviceNode )
        {
            foreach ( TreeListNode channelNode in deviceNode.Nodes )
            {
                // The as cast gives null for a node whose Tag is not a channel, and removing null
                // from the list simply finds nothing to remove.
                channels.Remove( channelNode.Tag as IAudioInputChannel );
            }
        }

        /// <summary>
        /// The index counts positions in the channels list, which follows insertion order, not the
        /// sorted display order. An index outside the list makes the List indexer throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void SetChannelState( int index , CheckState state )
        {
            IAudioInputChannel channel = channels[index];

            TreeListNode channelNode = FindAudioChannelNode( channel );
            if ( channelNode != null )
            {
                channelNode.CheckState = state ;
            }
        }

        /// <summary>
        /// Relabels and retags only an existing root. The world field is not changed here, so a
        /// later rebuild names the root from the world passed to SetControlDetail.
        /// </summary>
        public void UpdateWorldName( World world , string name )
        {
            if ( worldNode != null )
            {
                worldNode.SetValue( 0 , name );
                worldNode.Tag = world ;
            }
        }
    }
}
