/*
 * A circular singly linked list of upload managers used as a rotating queue: Add puts an item at
 * the front, Roll moves the front one step, and a mark lets a caller see when a full turn has
 * passed. The rear node always links back to the front, so every walk stops when it comes back to
 * firstNode. Each operation takes syncRoot. Callers can hold SyncRoot over several calls to make
 * them atomic, because Monitor locks are reentrant.
 */
namespace AlmeLor.PhotoSharing.P2P.FileTransfer
{
	// Une pile tournante.
	//
	// Description:
	//
	//                   Front                                                     Rear
	//                     |                                                         |
	//                   +---+     +---+     +---+     +---+     +---+     +---+     +---+
	//   Barrel  => ---->|   |---->|   |-----|   |---->|   |---->|   |---->|   |---->|   |---->
	//                   +---+     +---+     +---+     +---+     +---+     +---+     +---+
	//                           
	// Operation:
	//
	// * Add:      A new item is inserted in front.
	// * Current:  The front item is returned but not removed.
	// * SetMark:  Capture the current front item.
	// * IsOnMark: Indicate if the front item as been captured by mark operation.
	// * Roll:     The front item is enveloped and therefore becomes the rear item.
	// * SyncRoot: Used for synchronized operation.
	internal sealed class Barrel
	{
		private class Node
		{
			private ServantUploadManager value;
			private Node next;

			public ServantUploadManager Value
			{
				get { return value; }
				set { this.value = value; }
			}

			public Node Next
			{
				get { return next; }
				set { next = value; }
			}
		}

		private object syncRoot = new object();
		private Node firstNode;
		private Node lastNode;
		private Node mark;

		public bool IsEmpty
		{
			get { return firstNode == null; }
		}

		public object SyncRoot
		{
			get { return syncRoot; }
		}

		/// <summary>
		/// In an empty barrel the new node links to itself and is also the rear. Otherwise the rear
		/// is relinked to the new node so the ring stays closed.
		/// </summary>
		public void Add(ServantUploadManager uploadManager)
		{
			Node node = new Node();

			lock (syncRoot)
			{
				node.Value = uploadManager;

				if (IsEmpty)
				{
					node.Next = node;
					lastNode = node;
				}
				else
				{
					node.Next = firstNode;
					lastNode.Next = node;
				}

				firstNode = node;
			}
		}

		public ServantUploadManager Current
		{
			get
			{
				lock (syncRoot)
				{
					if (IsEmpty)
					{
						return null;
					}

					return firstNode.Value;
				}
			}
		}

		public void SetMark()
		{
			lock (syncRoot)
			{
				mark = firstNode;
			}
		}

		/// <summary>
		/// True once Roll has brought the marked node back to the front, meaning after one full
		/// turn.
		/// </summary>
		public bool IsOnMark
		{
			get
			{
				lock (syncRoot)
				{
					return firstNode == mark;
				}
			}
		}

		public bool IsMarkDefined
		{
			get
			{
				lock (syncRoot)
				{
					return mark != null;
				}
			}
		}

		/// <summary>
		/// Because the ring is closed, moving firstNode one step makes the old front the rear
		/// without relinking any node. For example, A,B,C becomes B,C,A.
		/// </summary>
		public void Roll()
		{
			lock (syncRoot)
			{
				if (IsEmpty)
				{
					return;
				}

                lastNode = firstNode;
                firstNode = firstNode.Next;
			}
		}

		/// <summary>
		/// Walks the ring once from the front with a trailing pointer and unlinks the first node
		/// whose value matches by reference. The mark is cleared if it pointed at that node. A node
		/// linked to itself was the only one, so removing it empties the barrel; otherwise front
		/// and rear are moved off the removed node.
		/// </summary>
		public void Remove(ServantUploadManager uploadManager)
		{
			Node prevNode;
			Node node;

			lock (syncRoot)
			{
				if (IsEmpty)
				{
					return;
				}

				prevNode = lastNode;
				node = firstNode;
				do
				{
					if (node.Value == uploadManager)
					{
						if (node == mark)
						{
							mark = null;
						}

						prevNode.Next = node.Next;

						if (node == node.Next)
						{
							firstNode = null;
							lastNode = null;
							break;
						}

						if (node == firstNode)
						{
							firstNode = node.Next;
						}

						if (node == lastNode)
						{
							lastNode = prevNode;
						}

						break;
					}

					prevNode = node;
					node = node.Next;
				}
				while (node != firstNode);
			}
		}

		/// <summary>
		/// Compares by reference over one full turn of the ring, and returns false on an empty
		/// barrel.
		/// </summary>
		public bool Contains(ServantUploadManager uploadManager)
		{
			Node node;

			lock (syncRoot)
			{
				node = firstNode;

				if (node == null)
				{
					return false;
				}

				do
				{
					if (node.Value == uploadManager)
					{
						return true;
					}

					node = node.Next;
				}
				while (node != firstNode);

				return false;
			}
		}
	}
}
