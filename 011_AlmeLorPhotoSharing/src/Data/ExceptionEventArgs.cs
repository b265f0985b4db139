/*
 * ExceptionEventArgs carries an exception together with the time range it belongs to. Both values
 * are fixed at construction.
 */
namespace AlmeLor.PhotoSharing.Data {
	using System;
	using Gardatra;

	public class ExceptionEventArgs : EventArgs {

		private Exception				exception;
		private TimeRange					range;

		internal ExceptionEventArgs(Exception exception, TimeRange range) {
			this.exception = exception;
			this.range = range;
		}

		public Exception Exception {
			get { return this.exception; }
		}

		public TimeRange Range {
			get { return this.range; }
		}
	}
}
