/*
 * Keeps one account's events in their own table, one row per event holding its id, name, start
 * date and length. Load opens the account's table or creates it. AddEvent splits an event's
 * TimeRange into Begin and Length columns, and GetEvents rebuilds each Event from them.
 * CheckConsistency checks each stored event against the session's submissions table.
 */
using System;
using System.Globalization;

using Gardatra;
using Gardatra.Data.LightweightDatabase;



namespace AlmeLor.PhotoSharing.Data.DataAccess
{
	/// <summary>
	/// The Event table and its utility functions.
	/// This is internal and not exposed of the data base. Only
	/// PhotoBoard can use it.
	/// </summary>
	internal sealed class EventsTable
	{
		private EventsTable( DataTable table )
		{
			this.table = table;
		}



		private static EventsTable Create(
            Database database,
			AccountInfo accountInfo)
		{
			// Four columns: EventId as the primary index, Name as a string sized 50, then Date and
			// Length; Insert in AddEvent supplies values in this order.
			DataColumn[] dataColumns = new DataColumn[4];
			dataColumns[0] = new DataColumn(
                EventIdColumnName,
                DataType.Guid,
                IndexType.Primary
                );
			dataColumns[1] = new DataColumn(
                NameColumnName,
                DataType.String,
                50
                );
			dataColumns[2] = new DataColumn(
                DateColumnName,
                DataType.DateTime
                );
			dataColumns[3] = new DataColumn(
                LengthColumnName,
                DataType.TimeSpan
                );
			
			DataTable dataTable = database.CreateTable(
                GetTableName( accountInfo ),
				dataColumns
                );

            return new EventsTable(dataTable);
		}



		private static EventsTable Open(
            Database database,
			AccountInfo accountInfo
            )
		{
			DataTable dataTable = database.Tables[
                GetTableName( accountInfo )
                ];

            return new EventsTable(dataTable);
		}



		public static EventsTable Load(
            Database database,
			AccountInfo accountInfo
            )
		{
			// Reuses an existing table with this account's name, or else creates an empty one.
			if (database.Tables.Contains(GetTableName( accountInfo )))
			{
                return Open(database, accountInfo);
			}
			else
			{
                return Create(database, accountInfo);
			}
		}



		private static string GetTableName( AccountInfo accountInfo )
		{
            // Builds the per-account name from UserId under invariant culture; Load, Open and
            // Delete all look up this same name.
            return string.Format(
                CultureInfo.InvariantCulture,
				EventsTableNameFormat,
				accountInfo.UserId
                );
		}



		public static void Delete( Database database, AccountInfo accountInfo )
		{
			database.DeleteTable( database.Tables[GetTableName( accountInfo )] );
		}



		/// <summary>
		/// Adds an event to the table.
		/// </summary>
		public void AddEvent( Event evnt )
		{
			// Stores the range as its Begin and Length, matching the Date and Length columns.
			table.Insert(
				evnt.EventId,
				evnt.Name,
				evnt.Date.Begin,
                evnt.Date.Length);
		}



		/// <summary>
		/// Gets a collection of events from the table.
		/// </summary>
		public EventCollection GetEvents()
		{
			EventCollection events = new EventCollection();

            // Rows come back in whatever order SelectAll yields them, and each becomes a new Event
            // with a TimeRange rebuilt from Date and Length.
            foreach (DataRow currentRow in table.SelectAll())
			{
				Guid eventId = currentRow.GetGuid(EventIdColumnName);
				string name = currentRow.GetString(NameColumnName);
				DateTime date = currentRow.GetDateTime(DateColumnName);
				TimeSpan length = currentRow.GetTimeSpan(LengthColumnName);

				Event evnt = new Event(
					eventId,
					name,
                    new TimeRange(date, length)
					);

				events.Add(evnt);
			}

			return events;
		}



		public void RemoveEvent(Event evnt)
		{
			// Deletes by EventId only, so the event's other fields are ignored.
			table.Delete(EventIdColumnName, evnt.EventId);
		}



        public bool CheckConsistency()
        {
            DataTable submissionsTable = 
                Context.Current.Session.UserStorage.SubmissionsTable.Table;

            foreach (DataRow dataRow in this.table.SelectAll())
            {
                Guid eventId = dataRow.GetGuid(EventIdColumnName);
                // An event counts as consistent only if some submission row has it in its Event
                // column; the first unreferenced event returns false, and an empty table returns
                // true.
                if (submissionsTable.SelectSingleRow("Event", eventId)
                    == null)
                {
                    return false;
                }
            }

            return true;
        }



		internal DataTable Table
		{
			get { return this.table; }
		}



		private const string EventsTableNameFormat =
            "Events-{0:N}";

        private const string EventIdColumnName = "EventId";
        private const string NameColumnName = "Name";
        private const string DateColumnName = "Date";
        private const string LengthColumnName = "Length";

		private DataTable table;
	}
}
