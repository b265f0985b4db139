/*
 * Describes servants by identifier, IP address, port and status, and keeps them in a typed list.
 * Unlike the other description lists here, the list's constructor is public, so any caller can
 * build one.
 */
using System;
using System.Collections;
using System.Net;

using Gardatra.Net;

namespace Gardatra.AlmeLor.P2P
{
	public class ServantDescription
	{
		/// <summary>
		/// Leaves every field at its type default, so Address stays null and Port stays 0 until
		/// they are set.
		/// </summary>
		public ServantDescription()
		{}
		public ServantDescription(Guid servantId, IPAddress address, int port, ServantStatus status)
		{
			this.servantId = servantId;
			this.address = address;
			this.port = port;
			this.status = status;
		}

		private Guid servantId;
		private IPAddress address;
		/// <summary>
		/// No range check is made here, in the constructor or in the setter, so any int is kept as
		/// given.
		/// </summary>
		private int port;
		private ServantStatus status;

		public Guid ServantId
		{
			get { return this.servantId; }
			set { this.servantId = value; }
		}
		public IPAddress Address
		{
			get { return this.address; }
			set { this.address = value; }
		}
		public int Port
		{
			get { return this.port; }
			set { this.port = value; }
		}
		public ServantStatus Status
		{
			get { return this.status; }
			set { this.status = value; }
		}
	}

	public class ServantDescriptionCollection : CollectionBase
	{
		public ServantDescriptionCollection()
		{ }

		public void Add(ServantDescription servant)
		{
			InnerList.Add(servant);
		}
		public void Remove(ServantDescription servant)
		{
			InnerList.Remove(servant);
		}
		public void Insert(int index, ServantDescription servant)
		{
			InnerList.Insert(index, servant);
		}
		/// <summary>
		/// IndexOf returns -1 when no entry is this same instance; matching is by reference,
		/// because ServantDescription does not override Equals.
		/// </summary>
		public int IndexOf(ServantDescription servant)
		{
			return InnerList.IndexOf(servant);
		}
		public bool Contains(ServantDescription servant)
		{
			return InnerList.Contains(servant);
		}
		public void CopyTo(ServantDescription[] array, int index)
		{
			InnerList.CopyTo(array, index);
		}
		public ServantDescription this [int index]
		{
			get { return (ServantDescription)InnerList[index]; }
			set { InnerList[index] = value; }
		}
	}
}
