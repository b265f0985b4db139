/*
 * Exception type with no message or data of its own, so its type alone carries the condition.
 */
namespace AlmeLor.PhotoSharing.Data.WebServices {
	using System;

	public class ServerMaintenanceException : Exception {
		public ServerMaintenanceException() { }
	}
}
