/*
 * Runs uploads of one resource type one at a time across the servant upload managers held in a
 * Barrel. The state is three slots under propositionLock: proposed (offer sent, awaiting a reply),
 * accepted (agreed, waiting for the current upload) and uploading. Propose fills the proposed slot
 * only while proposed and accepted are both empty, and sends the message after releasing its
 * locks. Refusals, aborts, the start of an upload and the promotion of an accepted response call
 * Propose again, so the pipeline refills.
 */
namespace AlmeLor.PhotoSharing.P2P.FileTransfer
{
using System;

using Gardatra.AlmeLor.P2P;

using AlmeLor.PhotoSharing.Data;

	// Cette classe permet d'indiquer a tous les servants connectes qu'un proposable est disponible.
	// Elle possede une variable qui contient le servant qui possede le proposable choisi. Si le 
	// servant en question refuse la proposition, le travail passe au suivant.
	internal sealed class Proposer
	{
		private ResourceType type;
		
		private UploadResponse proposed;
		private UploadResponse accepted;
		private UploadResponse uploading;

		private Barrel barrel = new Barrel();

		private object propositionLock = new object();

		public Proposer(ResourceType type)
		{
			this.type = type;
		}

		public UploadResponse Response
		{
			get
			{
				lock (propositionLock)
				{
					return uploading;
				}
			}
		}

		/// <summary>
		/// Each manager is tried at the front and then rolled to the rear, so the next call starts
		/// after the manager just served. For example, with A, B and C where only C has work: mark
		/// A, try A, try B, try C and stop; if none has work, the loop ends when A is back in
		/// front.
		/// </summary>
		internal void Propose()
		{
			UploadResponse response = null;

			lock (propositionLock)
			{
				if (proposed == null && accepted == null)
				{
					lock (barrel.SyncRoot)
					{
						if (!barrel.IsEmpty)
						{
							barrel.SetMark();
							do
							{
								ServantUploadManager current = barrel.Current;
								if (current != null)
								{
									proposed = current.GetProposable(type);
									response = proposed;
									barrel.Roll();
								}
							}
							while(proposed == null && !barrel.IsOnMark);
						}
					}
				}
			}

			if (response != null)
			{
				response.SendProposeMessage();
			}
		}

		/// <summary>
		/// A reply from a response that is no longer the proposed one is ignored and returns false.
		/// Returns true only when nothing is uploading, so the caller may start; otherwise the
		/// response waits in accepted.
		/// </summary>
		public bool SetAccepted(UploadResponse response)
		{
			bool uploadCanStart = false;

			lock (propositionLock)
			{
				if (response == proposed)
				{
					proposed = null;

					if (uploading == null)
					{
						uploading = response;
						uploadCanStart = true;
					}
					else
					{
						accepted = response;
					}
				}
			}

			if (uploadCanStart)
			{
				Propose();
			}

			return uploadCanStart;
		}

		public void SetRefused(UploadResponse response)
		{
			lock (propositionLock)
			{
				if (response == proposed)
				{
					proposed = null;
				}
			}

			Propose();
		}

		/// <summary>
		/// Returns true only when the finished upload had no accepted successor; the pipeline is
		/// then idle and Propose is not called.
		/// </summary>
		public bool SetCompleted(UploadResponse response)
		{
			bool completedCompletely = false;

			lock (propositionLock)
			{
				if (response == uploading)
				{
					if (accepted != null)
					{
						uploading = accepted;
						accepted = null;
					}
					else
					{
						completedCompletely = true;
						uploading = null;
					}
				}
			}

			if (!completedCompletely)
			{
				Propose();
			}

			return completedCompletely;
		}

		/// <summary>
		/// Clears every slot whose response belongs to the servant's UserId, and an aborted upload
		/// is replaced by the accepted one if there is one. Accepted is cleared before uploading is
		/// checked, so when both belong to that user, uploading ends up empty.
		/// </summary>
		public bool Abort(Servant servant)
		{
			bool completedCompletely = false;
			bool abortDone = false;

			lock (propositionLock)
			{
				if (proposed != null && proposed.Servant.UserId == servant.UserId)
				{
					proposed = null;
					abortDone = true;
				}
				if (accepted != null && accepted.Servant.UserId == servant.UserId)
				{
					accepted = null;
					abortDone = true;
				}
				if (uploading != null && uploading.Servant.UserId == servant.UserId)
				{
					if (accepted == null)
					{
						completedCompletely = true;
						uploading = null;
					}
					else
					{
						uploading = accepted;
						accepted = null;
					}

					abortDone = true;
				}
			}

			if (abortDone)
			{
				Propose();
			}

			return completedCompletely;
		}

		/// <summary>
		/// Clears only the one slot the response occupies. True means the upload slot became empty
		/// with nothing accepted to follow.
		/// </summary>
		public bool Abort(UploadResponse response)
		{
			bool completedCompletely = false;
			bool abortDone = false;

			lock (propositionLock)
			{
				if (proposed == response)
				{
					proposed = null;
					abortDone = true;
				}
				else if (accepted == response)
				{
					accepted = null;
					abortDone = true;
				}
				else if (uploading == response)
				{
					if (accepted == null)
					{
						completedCompletely = true;
						uploading = null;
					}
					else
					{
						uploading = accepted;
						accepted = null;
					}

					abortDone = true;
				}
			}

			if (abortDone)
			{
				Propose();
			}

			return completedCompletely;
		}

		/// <summary>
		/// Duplicate managers are skipped by reference. The check and the add share
		/// barrel.SyncRoot, which is released before Propose so that the lock order stays
		/// propositionLock, then barrel.
		/// </summary>
		public void AddProposition(ServantUploadManager manager)
		{
			lock (barrel.SyncRoot)
			{
				if (!barrel.Contains(manager))
				{
					barrel.Add(manager);
				}
			}

			Propose();
		}

		/// <summary>
		/// Leaves the slots untouched, so a response already proposed from this manager stays until
		/// it is answered or aborted.
		/// </summary>
		public void RemoveProposition(ServantUploadManager manager)
		{
			barrel.Remove(manager);
		}
	}
}
