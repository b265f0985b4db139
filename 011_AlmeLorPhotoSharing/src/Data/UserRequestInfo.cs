namespace AlmeLor.PhotoSharing.Data
{
	using System.Collections;

	using Gardatra.AlmeLor.P2P;

	using AlmeLor.PhotoSharing.P2P;

	// Les Demandes ne peuvent pas etre partageable car une demande peut varier d'un peer a l'auter.
	// parce que aucun id certain(dependant du peer) peut identifier de manière unique une demande 
	internal class UserRequestInfo : RequestInfo
	{
		/// <summary>
		/// Pairs a message with whether its target is already loaded, so Request can skip it when
		/// downloads are only partly allowed.
		/// </summary>
		private class RequestMessage
		{
			private P2PMessage message;
			private bool alreadyLoaded;

			public RequestMessage(P2PMessage message, bool alreadyLoaded)
			{
				this.message = message;
				this.alreadyLoaded = alreadyLoaded;
			}

			public P2PMessage Message
			{
				get { return message; }
			}

			public bool AlreadyLoaded
			{
				get { return alreadyLoaded; }
			}
		}
		
		Servant servant;
		ArrayList messages = new ArrayList();

		public UserRequestInfo(Servant servant)
		{
			this.servant = servant;
		}

		/// <summary>
		/// Forbidden sends nothing; any state other than Allowed sends only messages whose target
		/// is not already loaded.
		/// </summary>
		public override void Request()
		{
			Downloadability downloadability = Context.Current.Session.Quotas.RequestDownloadability();
			if (downloadability == Downloadability.Forbidden)
			{
				return;
			}

			foreach (RequestMessage requestMessage in messages)
			{
				if (!requestMessage.AlreadyLoaded || downloadability == Downloadability.Allowed)
				{
					servant.SendMessage(requestMessage.Message);
				}
			}
		}

		public void Add(P2PMessage message, bool alreadyLoaded)
		{
			messages.Add(new RequestMessage(message, alreadyLoaded));
		}
	}
}
