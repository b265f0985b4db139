/*
 * Lets only one caller win a stop: Stop returns true for the first call only.
 */
namespace AlmeLor.PhotoSharing.P2P.FileTransfer {
	internal class StopLock {
		
		private bool isStopped;

		public bool IsStopped {
			get { 
				return this.isStopped;
			}
		}

		public bool Stop() {
			bool canStop;

			lock(this) {
				canStop = !this.isStopped;
				this.isStopped = true;
			}

			return canStop;
		}		
	}
}
