/*
 * Shows emergency zones as a three-column list of id, name and category, and turns user actions
 * into events for the host to handle. Assigning Zones rebuilds every row from the list, sorted by
 * id and without deleted zones, and sizes the columns on the first assignment only. The cut, copy,
 * paste and delete-category menu entries, the Delete key and selection changes each raise an
 * event; the control itself never edits the zones. The Restricted flag turns off every editing
 * action, and column clicks re-sort the rows through the shared ViewSorter.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Views;
using Teltetia.Resource;
using Teltetia.Gui.Services;
using Teltetia.Gui.Security;

#endregion

namespace Teltetia.Gui.Controls
{
	public class EmergencyZoneList : ListView, ISecuredControl
	{
		#region Fields

		/// <summary>
		/// The list last assigned through Zones; rows are built from it, and each row's Tag points
		/// at one of its elements.
		/// </summary>
		private List<UpdatableEmergencyZone>	mZones;
		/// <summary>
		/// Set after the first Zones assignment, so later assignments leave the column widths as
		/// they are.
		/// </summary>
		private bool							mColumnWidthsInitialized = false;
		/// <summary>
		/// Used to compare rows when Sort is called; OnColumnClick changes its column and
		/// direction.
		/// </summary>
		private ViewSorter						lvwColumnSorter;

		#endregion

		#region Constructors

		public EmergencyZoneList()
		{
			SelectedIndexChanged += new EventHandler( OnSelectedIndexChanged );
			ColumnClick += new ColumnClickEventHandler( OnColumnClick );
			KeyUp += ZoneList_KeyUp;
			
			// The columns must exist before Zones is set, because the setter sizes Columns[0] to
			// Columns[2].
			InitialiseZoneListDisplay();
			SetContextMenu();

			lvwColumnSorter = new ViewSorter();
			ListViewItemSorter = lvwColumnSorter;
		}

		#endregion

		#region Methods

		private void ZoneList_KeyUp( object sender, KeyEventArgs e )
		{
			// Delete reaches the host only when editing is allowed and an item has focus. The host
			// gets the list as sender and the raw key arguments, not
			// EmergencyZoneListEditEventArgs, so it must read the selection itself.
			if( e.KeyCode == Keys.Delete && !Restricted && FocusedItem != null )
			{
				if( DeleteZone != null )
				{
					DeleteZone( sender, e );
				}
			}
		}

		private void SetContextMenu()
		{
			this.ContextMenuStrip				= new ContextMenuStrip();
			this.ContextMenuStrip.RenderMode	= ToolStripRenderMode.Professional;

			// The order of these items is fixed. ContextMenuStrip_Opening enables them by index:
			// cut 0, copy 1, paste 2, the separator 3 and delete category 4. Adding or moving an
			// item breaks that enabling.
			this.ContextMenuStrip.Items.Add( Resources.IdCut,								null, OnContextCut );
			this.ContextMenuStrip.Items.Add( Resources.IdCopy,								null, OnContextCopy );
			this.ContextMenuStrip.Items.Add( Resources.IdPaste,								null, OnContextPaste );
			this.ContextMenuStrip.Items.Add( new ToolStripSeparator() );
			this.ContextMenuStrip.Items.Add( Resources.IdCategoryDelete,					null, OnDeleteCategory );

			// Enablement is worked out again each time the menu opens, so it matches the selection
			// and clipboard at that moment.
			this.ContextMenuStrip.Opening += new CancelEventHandler( ContextMenuStrip_Opening );
		}

		private void OnDeleteCategory( object sender, EventArgs e )
		{
			// These arguments carry no zones, so Zones is null and the DeleteCategory handler must
			// take the zone from the selection.
			EmergencyZoneListEditEventArgs zoneEventArgs = new EmergencyZoneListEditEventArgs();

			if( DeleteCategory != null )
			{
				DeleteCategory( this, zoneEventArgs );
			}
		}

		private void OnContextCopy( object sender, EventArgs e)
		{
			// Zones stays null here as well; the CopyZone handler works from the current
			// selection.
			EmergencyZoneListEditEventArgs zoneEventArgs = new EmergencyZoneListEditEventArgs();

			if( CopyZone != null )
			{
				CopyZone( this, zoneEventArgs );
			}
		}

		private void OnContextPaste( object sender, EventArgs e )
		{
			// Whatever the clipboard service returns is passed on unchanged in Zones; paste is
			// only enabled when CanPaste found such a list.
			List<UpdatableEmergencyZone> zonesToPaste = ( List<UpdatableEmergencyZone> ) ClipboardService.GetData( typeof( List<UpdatableEmergencyZone> ) );

			EmergencyZoneListEditEventArgs zoneEventArgs = new EmergencyZoneListEditEventArgs();
			zoneEventArgs.Zones = zonesToPaste;

			if( PasteZone != null )
			{
				PasteZone( this, zoneEventArgs );
			}
		}

		private void OnContextCut( object sender, EventArgs e )
		{
			EmergencyZoneListEditEventArgs zoneEventArgs = new EmergencyZoneListEditEventArgs();

			if( CutZone != null )
			{
				CutZone( this, zoneEventArgs );
			}
		}

		private void ContextMenuStrip_Opening( object sender, CancelEventArgs e )
		{
			this.ContextMenuStrip.Items[0].Enabled = CanCut;
			this.ContextMenuStrip.Items[1].Enabled = CanCopy;
			this.ContextMenuStrip.Items[2].Enabled = CanPaste;

			this.ContextMenuStrip.Items[4].Enabled = CanDeleteCategory;
		}

		public bool CanDeleteCategory
		{
			get 
			{
				// Only the first selected zone decides. With several rows selected, the entry is
				// enabled when SelectedItems[0] has a category, whatever the other rows hold.
				if( SelectedItems.Count == 0 || Restricted )
				{
					return false;
				}
				else if( ( (UpdatableEmergencyZone) SelectedItems[0].Tag ).EmergencyZoneCategory != null ) 
				{
					return true;
				}
				return false;
			}
		}

		public bool CanCut
		{
			get 
			{
				// Cut and copy follow the same rule: at least one selected row and no restriction.
				if( SelectedItems.Count > 0 && !Restricted )
				{
					return true;
				}
				return false;
			}
		}

		public bool CanCopy
		{
			get 
			{
				if( SelectedItems.Count > 0 && !Restricted )
				{
					return true;
				}	
				return false;
			}

		}

		public bool CanPaste
		{
			get 
			{
				// Paste is offered only when nothing is selected and the list is not restricted.
				// With a selection or a restriction it returns false even when the clipboard holds
				// zones.
				if( ClipboardService.ContainsData( typeof( List<UpdatableEmergencyZone> ) ) )
				{
					if( SelectedItems.Count > 0 || Restricted )
					{
						return false;
					}
					return true;
				}
				return false;
			}
		}

		private void OnSelectedIndexChanged( object sender, EventArgs e )
		{
			EmergencyZoneListSelectedIndexChangedEventArgs eventArgs = new EmergencyZoneListSelectedIndexChangedEventArgs();

			// With no selection, as after a deselect, Zone stays null and ZoneSelected is still
			// raised. With several rows selected, only the first one is reported.
			if( SelectedItems.Count > 0 )
			{
				eventArgs.Zone = ( SelectedItems[0].Tag as UpdatableEmergencyZone );
			}

			if( ZoneSelected != null )
			{
				ZoneSelected( this, eventArgs );
			}
		}

		private void OnColumnClick( object sender, ColumnClickEventArgs e )
		{
			// Determine if clicked column is already the column that is being sorted.
			if( e.Column == lvwColumnSorter.SortColumn )
			{
				// Reverse the current sort direction for this column.
				if( lvwColumnSorter.Order == SortOrder.Ascending )
				{
					lvwColumnSorter.Order = SortOrder.Descending;
				}
				else
				{
					lvwColumnSorter.Order = SortOrder.Ascending;
				}
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				lvwColumnSorter.SortColumn	= e.Column;
				lvwColumnSorter.Order		= SortOrder.Ascending;
			}
			// Perform the sort with these new sort options.
			Sort();
		}

		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );

			// Rows are selected one by one, so SelectedIndexChanged, and with it ZoneSelected, can
			// fire many times.
			if( e.KeyCode == Keys.A && e.Control )
			{
				foreach( ListViewItem item in Items )
					item.Selected = true;
			}
		}

		private void InitialiseZoneListDisplay()
		{
			// This column order matches the sub-item order built in RecalculateListItems and
			// AddZoneToList and the widths set in Zones: 0 id, 1 name, 2 category.
			Columns.Insert( 0, Resources.IdZoneId );
			Columns.Insert( 1, Resources.IdZoneName );
			Columns.Insert( 2, Resources.IdZoneCategory );
		}

		#endregion

		#region Custom Comparer

		private class UpdatableEmergencyZoneComparer : Comparer<UpdatableEmergencyZone>
		{
			public override int Compare( UpdatableEmergencyZone x, UpdatableEmergencyZone y )
			{
				// Orders zones by ascending Id, which is the order RecalculateListItems adds rows
				// in.
				return x.Id.CompareTo( y.Id );
			}
		}

		#endregion

		#region Properties

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ReadOnlyAttribute( true )]
		public List<UpdatableEmergencyZone> Zones
		{
			get
			{
				return mZones;
			}

			set
			{
				// The list is kept by reference, and RecalculateListItems sorts it in place, so
				// the caller's own list is reordered by id; value must not be null.
				mZones = value;
				RecalculateListItems();

				// With rows, column 0 fits its header and the others fit their content, then
				// minimums of 50, 125 and 100 pixels apply. Without rows, id and name get 50 and
				// 125 and category gets the rest: a 400-pixel-wide list gives it 400 - 175 = 225.
				if( !mColumnWidthsInitialized )
				{
					if( Items.Count > 0 )
					{
						Columns[0].AutoResize( ColumnHeaderAutoResizeStyle.HeaderSize );
						Columns[1].AutoResize( ColumnHeaderAutoResizeStyle.ColumnContent );
						Columns[2].AutoResize( ColumnHeaderAutoResizeStyle.ColumnContent );

						if( Columns[0].Width < 50 )
							Columns[0].Width = 50;

						if( Columns[1].Width < 125 )
							Columns[1].Width = 125;

						if( Columns[2].Width < 100 )
							Columns[2].Width = 100;
					}
					else
					{
						Columns[0].Width = 50;
						Columns[1].Width = 125;
						Columns[2].Width = this.Width - 175;
					}

					mColumnWidthsInitialized = true;
				}
			}
		}

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool Restricted
		{
			get
			{ 
				// Read by the four Can properties and the Delete key handler; setting it only
				// stores the value, so the menu reflects it the next time it opens.
				return restricted;
			}

			set
			{ 
				restricted = value;
			}
		}

		#endregion

		#region Events

		public event EventHandler ZoneSelected;
		/// <summary>
		/// PasteZone carries the clipboard zones in EmergencyZoneListEditEventArgs.Zones; CopyZone,
		/// CutZone and DeleteCategory carry empty arguments, and DeleteZone carries KeyEventArgs.
		/// </summary>
		public event EventHandler PasteZone;
		public event EventHandler CopyZone;
		public event EventHandler CutZone;
		public event EventHandler DeleteCategory;
		public event EventHandler DeleteZone;
		
		#endregion
		
		#region Private Methods
		
		private void RecalculateListItems()
		{
			// Every row is rebuilt from mZones, so rows added by AddZoneToList that are not in
			// mZones disappear.
			Items.Clear();
			mZones.Sort( new UpdatableEmergencyZoneComparer() );
			
			foreach( UpdatableEmergencyZone zone in mZones )
			{
				// Deleted zones stay in mZones but get no row.
				if( !zone.IsDeleted )
				{
					ListViewItem newItem	= new ListViewItem();
					newItem.Text			= zone.Id.ToString();
					newItem.SubItems.Add		( zone.Name );
					string categoryName		= Resources.IdNoCategory;
	
					if( zone.EmergencyZoneCategory != null )
					{
						categoryName		= zone.EmergencyZoneCategory.Name;
					}

					newItem.SubItems.Add		( categoryName );

					// The Tag links the row back to its zone; the Can properties and
					// OnSelectedIndexChanged read it.
					newItem.Tag				= zone;
					Items.Add					( newItem );
				}
			}
		}

		public ListViewItem AddZoneToList( UpdatableEmergencyZone zone )
		{
			// Adds one row without putting the zone into mZones or checking IsDeleted, so the next
			// Zones assignment drops the row unless the caller has added the zone there too.
			ListViewItem newItem		= new ListViewItem();
			newItem.Text				= zone.Id.ToString();
			newItem.SubItems.Add		( zone.Name );
			newItem.SubItems.Add         ( zone.EmergencyZoneCategory != null ? zone.EmergencyZoneCategory.Name : Resources.IdNoCategory );
			newItem.Tag					= zone;
			Items.Add					( newItem );
			// The list is focused and scrolled to the new row before it is selected, and the
			// selection raises ZoneSelected.
			this.Focus					();
			newItem.EnsureVisible		();
			newItem.Selected			= true;
			return						newItem;
		}
		#endregion

		#region ISecuredControl

		private bool restricted;

		#endregion
	}

	#region EmergencyZoneListSelectedIndexChangedEventArgs Class

	/// <summary>
	/// Passed with ZoneSelected; Zone is the first selected zone, or null when nothing is selected.
	/// </summary>
	public class EmergencyZoneListSelectedIndexChangedEventArgs : EventArgs
	{
		#region Fields

		private UpdatableEmergencyZone mZone;

		#endregion

		#region Properties

		public UpdatableEmergencyZone Zone
		{
			get 
			{
				return mZone;
			}
		
			set
			{
				mZone = value;
			}
		}

		#endregion
	}

	#endregion

	#region EmergencyZoneListEditEventArgs Class

	/// <summary>
	/// Passed with the paste, copy, cut and delete-category events; only paste fills Zones.
	/// </summary>
	public class EmergencyZoneListEditEventArgs : EventArgs
	{
		private List<UpdatableEmergencyZone> mZones;

		public List<UpdatableEmergencyZone> Zones
		{
			get
			{
				return mZones;
			}

			set
			{
				mZones = value;
			}
		}
	}

	#endregion
}
