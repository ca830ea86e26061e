/*
 * Lists paging stations in a combo box, wrapping each one in a private record that pairs the
 * station with a display label built when it is added. Adding, removing, membership checks and the
 * SelectedPagingStation setter all use one linear search that matches by reference identity. A
 * distinct but equal PagingStation object is therefore never found.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Teltetia.Core;

namespace Teltetia.Gui.Controls
{
    public partial class AdjacentEmergencyPagingStationsComboBox : ComboBox
    {
        public PagingStation SelectedPagingStation
        {
            get
            {
                // Items that are not records give null here instead of throwing.
                PagingStationRecord record = this.SelectedItem as PagingStationRecord;
                if( record != null )
                {
                    return record.PagingStation;
                }
                return null;
            }
            set
            {
                // A null value, or a station that is not listed, finds no record, so the selection
                // is cleared below.
                PagingStationRecord record = this.FindEmergencyPagingStation( value );
                if( record != null )
                {
                    this.SelectedItem = record;
                    return;
                }

                this.SelectedItem = null;
            }
        }

        /// <summary>
        /// The ComboBox shows each record's ToString result, so the label built on add is what the
        /// user sees.
        /// </summary>
        private class PagingStationRecord
        {
            private PagingStation pagingStation;
            private string name;

            public PagingStation PagingStation
            {
                get
                {
                    return this.pagingStation;
                }
                set
                {
                    this.pagingStation = value;
                }
            }

            public string Name
            {
                get
                {
                    return this.name;
                }
                set
                {
                    this.name = value;
                }
            }

            public override string ToString()
            {
                return name;
            }
        }

        public AdjacentEmergencyPagingStationsComboBox()
        {
            InitializeComponent();
        }

        public void AddEmergencyPagingStation( PagingStation pagingStation )
        {
            // Builds the label from the device type, the Id in at least two uppercase hex digits,
            // and the name. For example, an integer Id of 10 shows as 0A. Adding the same station
            // twice creates two records.
            this.Items.Add( new PagingStationRecord()
            {
                PagingStation = pagingStation,
                Name          = string.Format( "[{0}:{1:X2}] {2}",
                    pagingStation.GetDeviceTypeString(), pagingStation.Id, pagingStation.Name )
            } );
        }

        public void RemoveEmergencyPagingStation( PagingStation pagingStation )
        {
            // The search returns the first match, so a duplicated station is removed one record
            // per call.
            PagingStationRecord record = this.FindEmergencyPagingStation( pagingStation );
            if( record != null )
            {
                this.Items.Remove( record );
            }
        }

        public bool Contains( PagingStation pagingStation )
        {
            return this.FindEmergencyPagingStation( pagingStation ) != null;
        }

        private PagingStationRecord FindEmergencyPagingStation( PagingStation pagingStation )
        {
            foreach( object item in this.Items )
            {
                PagingStationRecord record = item as PagingStationRecord;
                // The object casts force a reference comparison even if PagingStation defines its
                // own equality operator.
                if( record != null && (object)record.PagingStation == (object)pagingStation )
                {
                    return record;
                }
            }
            return null;
        }
    }
}
