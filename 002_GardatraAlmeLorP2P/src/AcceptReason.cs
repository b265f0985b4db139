namespace Gardatra.AlmeLor.P2P
{
	/// <summary>
	/// The way the peer chooses to react to the <see cref="P2PListener.AcceptConnection"/> event.
	/// </summary>
	public enum AcceptReason
	{
		/// <summary>
		/// Accept the connection.
		/// </summary>
		Accept,
		/// <summary>
		/// Refuse the connection.
		/// </summary>
		Refuse,
		/// <summary>
		/// Sending a <see cref="KeepConnectedReason.Firewall"/> and
		/// then sending a <see cref="MsgDisconnect">Disconnect</see>
		/// message with <see cref="DisconnectReason.NoFirewall"/>.
		/// </summary>
		/// <remarks>
		/// Normally this kind of refuse is only initiated, if the peer
		/// was in <see cref="ContactStatus.Default"/> state when
		/// <see cref="P2PListener.AcceptConnection"/> was invoked.
		/// </remarks>
		RefuseCompleted,
		/// <summary>
		/// Cancel the connection.
		/// </summary>
		/// <remarks>
		/// Sending a <see cref="MsgDisconnect">Disconnect</see>
		/// message with <see cref="DisconnectReason.Useless"/>.
		/// </remarks>
		Cancel,
		/// <summary>
		/// Answers to a data proposal (<see cref="MsgAcceptData"/>): Ok and Accepted take
		/// the data, the others say why it is not taken.
		/// </summary>
		Ok = Accept,
		Accepted = Accept,
		NotAccepted = Refuse,
		Busy = 4,
		Duplicated,
		AlreadyRequested,
		NotFound,
		UnknownResource,
		InternalError,
	}

	/// <summary>
	/// Event raised, when a message arrives and no connection has been established.
	/// </summary>
	public delegate void AcceptConnectionEventHandler(object sender, AcceptConnectionEventArgs e);
}
