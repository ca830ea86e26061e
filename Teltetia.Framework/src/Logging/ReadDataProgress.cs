/*
 * Immutable snapshot of a data read: the rows read so far, their count, whether reading has
 * finished and any error text. All values are fixed in the constructor and exposed read-only.
 */
using System.Data;

namespace Teltetia.Framework.Logging
{
	public class ReadDataProgress
	{
		private readonly DataTable dataTable;
		private readonly int recordCount;
		private readonly bool finished;
		private readonly string errorMessage;

		public ReadDataProgress(
			DataTable dataTable,
			int recordCount,
			bool finished,
			string errorMessage )
		{
			this.dataTable = dataTable;
			this.recordCount = recordCount;
			this.finished = finished;
			this.errorMessage = errorMessage;
		}

		public DataTable DataTable
		{
			get { return dataTable; }
		}

		public int RecordCount
		{
			get { return recordCount; }
		}

		public bool Finished
		{
			get { return finished; }
		}

		public string ErrorMessage
		{
			get { return errorMessage; }
		}
	}
}
