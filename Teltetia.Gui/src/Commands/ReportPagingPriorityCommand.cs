/*
 * Fills a PagingPriorityDataTable for the PagingPriority report, with one row per page code and
 * one per emergency page code in every world of the current universe. Rows are sorted by the
 * Priority column through the table's default view. Each row carries a detail text of
 * newline-separated lines, and which lines appear depends on the kind of page code.
 */
using System;
using System.Text;
using Teltetia.Core;
using Teltetia.Gui.Reporting;
using static Teltetia.Gui.Reporting.ReportData;
using Teltetia.BusinessLayer;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
	public class ReportPagingPriorityCommand : BaseReportCommand<PagingPriorityDataTable>
	{
		public ReportPagingPriorityCommand() : base(
           Resources.IdWorldPagingPriority,
			"Teltetia.Gui.Reporting.PagingPriority.rdlc",
			"PagingPriority",
			new PagingPriorityDataTable(),
            false)
		{
		}

        protected override void LoadTableData(PagingPriorityDataTable dataTable)
		{
			// Clearing first means a repeated load replaces the rows instead of adding duplicates.
			dataTable.Clear();
			// Priority is stored as text, so this is a string sort. Padding the priority to three
			// digits below keeps that order numeric, so "009" sorts before "010", which sorts
			// before "100".
			dataTable.DefaultView.Sort = "[Priority] ASC";

			foreach (World world in Project.Universe.Worlds)
			{
                foreach (PageCode pageCode in world.PageCodes)
                {
                    PagingPriorityRow row = dataTable.NewPagingPriorityRow();
                    // For example, page number 7 named Lobby gives "007 - Lobby".
                    row.PageCode = string.Format("{0} - {1}", pageCode.PageNo.ToString("000"), pageCode.Name);
                    row.Priority = pageCode.PagingPriority.ToString("000");
                    row.IsEmergency = false;
                    row.Type = pageCode.IsRecordedAnnouncement ? Resources.IdPreRecorded : Resources.IdLive;

                    StringBuilder details = new StringBuilder();
                    details.AppendFormat("{0}: {1}\n", Resources.IdPreamble, pageCode.PlayPreamble ? Resources.IdYes : Resources.IdNo);
                    details.AppendFormat("{0}: {1}\n", Resources.IdAutoRepeat, pageCode.AutoRepeat.Enabled ? Resources.IdYes : Resources.IdNo);
                    // The delayed release, store-and-forward and live page length lines are added
                    // only for live page codes. A recorded announcement gets just the preamble and
                    // auto-repeat lines.
                    if (!pageCode.IsRecordedAnnouncement)
                    {
                        details.AppendFormat("{0}: {1}\n", Resources.IdDelayedRelease, pageCode.DelayedRelease ? Resources.IdYes : Resources.IdNo);
                        details.AppendFormat("{0}: {1}\n", Resources.IdStoreAndForward, pageCode.StoreAndForward ? Resources.IdYes : Resources.IdNo);
                        details.AppendFormat("{0}: {1}\n", Resources.IdLivePageLength, pageCode.LivePageLengthType);
                    }
                    row.Detail = details.ToString();
                    row.WorldName = world.Name;
                    row.WorldId = world.Id;
                    dataTable.AddPagingPriorityRow(row);
                }

                // Emergency page codes are always typed as live and flagged IsEmergency. Their
                // detail lists the preamble, store-and-forward and the emergency page length, with
                // no auto-repeat or delayed release line.
                foreach (EmergencyPageCode pageCode in world.EmergencyPageCodes)
                {
                    PagingPriorityRow row = dataTable.NewPagingPriorityRow();
                    row.PageCode = string.Format("{0} - {1}", pageCode.PageNo.ToString("000"), pageCode.Name);
                    row.Priority = pageCode.PagingPriority.ToString("000");
                    row.IsEmergency = true;
                    row.Type = Resources.IdLive;

                    StringBuilder details = new StringBuilder();
                    details.AppendFormat("{0}: {1}\n", Resources.IdPreamble, pageCode.PlayPreamble ? Resources.IdYes : Resources.IdNo);
                    details.AppendFormat("{0}: {1}\n", Resources.IdStoreAndForward, pageCode.StoreAndForward ? Resources.IdYes : Resources.IdNo);
                    details.AppendFormat("{0}: {1}\n", Resources.IdLivePageLength, pageCode.EmergencyPageLengthType);
                    row.Detail = details.ToString();
                    row.WorldName = world.Name;
                    row.WorldId = world.Id;
                    dataTable.AddPagingPriorityRow(row);
                }
            }
		}
  }
}
