/*
 * Stores one account's cameras in a table of its own, named from that account's UserId. Every
 * account therefore gets a separate Cameras table, which Load opens or creates and Delete drops. A
 * camera is found either by its unique CameraId or by manufacturer and model. The second lookup
 * walks the non-unique Model index with a key callback and then checks the manufacturer with a
 * select callback.
 */
using System;
using System.Globalization;
using Gardatra.Data.LightweightDatabase;
using Gardatra.AlmeLor;

namespace AlmeLor.PhotoSharing.Data.DataAccess
{
	internal sealed class CamerasTable
	{
		private const string CamerasTableNameFormat = "Cameras-{0:N}";
		private const string CameraIdColumnName = "CameraId";
		private const string ModelColumnName = "Model";
		private const string ManufacturerColumnName = "Manufacturer";

		private DataTable table;

		private CamerasTable(DataTable table)
		{
			this.table = table;
		}

		public static CamerasTable Load(Database database, AccountInfo accountInfo)
		{
			if (database.Tables.Contains(GetTableName(accountInfo)))
			{
				return Open(database, accountInfo);
			}
			else
			{
				return Create(database, accountInfo);
			}
		}

		private static CamerasTable Create(Database database, AccountInfo accountInfo)
		{
			// Model gets a non-unique index because GetCamera(manufacturer, model) searches on it.
			DataColumn[] columns = new DataColumn[] {
														new DataColumn(CameraIdColumnName, DataType.Guid, IndexType.Unique),
														new DataColumn(ModelColumnName, DataType.String, 128, IndexType.NotUnique),
														new DataColumn(ManufacturerColumnName, DataType.String, 128)
													};
			DataTable table = database.CreateTable(GetTableName(accountInfo), columns);

			return new CamerasTable(table);
		}

		private static CamerasTable Open(Database database, AccountInfo accountInfo)
		{
			return new CamerasTable(database.Tables[GetTableName(accountInfo)]);
		}

		internal static string GetTableName(AccountInfo accountInfo)
		{
			// The N format writes the Guid as 32 hex digits without hyphens, so the name is
			// Cameras- followed by those digits. Invariant culture keeps the name the same on
			// every machine.
			return String.Format(CultureInfo.InvariantCulture, CamerasTableNameFormat, accountInfo.UserId);
		}

		internal DataTable Table
		{
			get { return this.table; }
		}

		public static void Delete(Database database, AccountInfo accountInfo)
		{
			database.DeleteTable(database.Tables[GetTableName(accountInfo)]);
		}

		public void Add(Camera camera)
		{
			// Values follow the Create column order: id, then model, then manufacturer.
			table.Insert(camera.CameraId, camera.Model, camera.Manufacturer);
		}

		public CameraCollection GetCameras()
		{
			CameraCollection cameras = new CameraCollection();

			foreach (DataRow row in table.SelectAll())
			{
				Guid cameraId = row.GetGuid(CameraIdColumnName);
				string model = row.GetString(ModelColumnName);
				string manufacturer = row.GetString(ManufacturerColumnName);

				// The Camera constructor takes the manufacturer before the model, which is the
				// reverse of the column order.
				Camera camera = new Camera(cameraId, manufacturer, model);

				cameras.Add(camera);
			}

			return cameras;
		}

		public Camera GetCamera(Guid cameraId)
		{
			Camera camera = null;

			DataRow row = this.table.SelectSingleRow(CameraIdColumnName, cameraId);

			// An id with no row gives null rather than an exception.
			if (row != null)
			{
				string model = row.GetString(ModelColumnName);
				string manufacturer = row.GetString(ManufacturerColumnName);

				camera = new Camera(cameraId, manufacturer, model);
			}

			return camera;            
		}

	    public void Remove(Camera camera)
	    {
	        table.Delete(CameraIdColumnName, camera.CameraId);
	    }
		
		public Camera GetCamera(string manufacturer, string model)
		{
			// The state array is { model, manufacturer }. KeyCallback reads index 0 to steer the
			// index search, and SelectCallback reads index 1 to filter the rows it reaches. Only
			// the first row that passes both is returned, or null if none does.
			foreach (DataRow row in this.table.Select(ModelColumnName, new SelectKeyCallback(KeyCallback), new SelectCallback(SelectCallback), new string[] { model, manufacturer }))
			{
				Guid cameraId = row.GetGuid(CameraIdColumnName);

				return new Camera(cameraId, manufacturer, model);
			}

			return null;
		}

		public bool CheckConsistency()
		{
			return true;
		}

		private bool SelectCallback(DataRow row, object state)
		{
			// Called in case of a model match, the manufacturer has to be checked as well

			string manufacturer = ((string[])state)[1];

			return (row.GetString(ManufacturerColumnName) == manufacturer);
		}

		private bool KeyCallback(object key, object state, out bool continueLeft, out bool continueRight)
		{
			string model = ((string[])state)[0];
			// String.Compare with no culture argument uses the current culture. A model that sorts
			// before the key, for example "A1" against "B2", gives a negative result, so only the
			// left side is searched. On a match both directions are false.
			int comparison = String.Compare(model, (string)key);
			
			// Check in which direction we need to continue the search
			continueLeft = (comparison < 0); // less
			continueRight = (comparison > 0); // greater

			return (comparison == 0);
		}
	}
}
