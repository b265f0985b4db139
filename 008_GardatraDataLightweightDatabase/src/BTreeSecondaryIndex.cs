using Gardatra.Data.LightweightDatabase.Diagnostics;
using System;
using System.Collections;
using System.Collections.Generic;
namespace Gardatra.Data.LightweightDatabase {
  
  /// <summary>
  /// A B-Tree is a binary tree with an almost infinite amount of leaves. The "infinite" part
  /// is implemented by merging b-tree nodes together in a SubPage. The "tree" is the list of
  /// nodes inside the SubPage which represent a smaller binary tree. Each Item in this
  /// secondary index is represented by a key and one or many addresses of row(s) having this
  /// specific key. The key can also be something made of multiple columns being concatenated
  /// (which is also called a composite secondary key). In the case of multiple rows having the
  /// same key only the first occurrence of it will be physically placed in the Index-structure
  /// itself. Subsequent rows having the same key will be placed in MatchSubPages which are
  /// linked lists which can be arbitrarily long. Only SubPages from the non-leaf tree
  /// contribute to the "infiniteness" of the tree, which means this Index can store obviously
  /// larger amounts of data but is also slower. Currently each SubPage which is considered a
  /// binary tree can contain up to 127 nodes.
  /// </summary>
  internal class BTreeSecondaryIndex : Index {
    #region Implementation

    #region Instantiation

    /// <summary>
    /// Creates a new instance of the b-tree secondary index.
    /// </summary>
    /// <param name="header">
    /// The header of the database in which the index will be created in.
    /// </param>
    /// <param name="keyComparer">
    /// The key comparer to be used for comparing keys with each other.
    /// </param>
    /// <param name="overflowSubPageSize">
    /// The size of each SubPage used in MatchSubpages which (if any exist) are linked list
    /// where duplicate rows having the same key are stored.
    /// </param>
    public static BTreeSecondaryIndex Create(Header header, IKeyComparer keyComparer, SubPageSize overflowSubPageSize) {
      BTreeSecondaryIndex instance;
      using (ISubPage headerPage = header.AllocateSubPage(HeaderPageSize))
        instance = new BTreeSecondaryIndex(header, headerPage.Address, keyComparer, overflowSubPageSize);
      instance.Initialize();
      return instance;
    } //Create

    /// <summary>
    /// Opens an existing, already used by definition (e.g.
    /// created and somehow used) B-Tree secondary index.
    /// </summary>
    /// <param name="header">
    /// The header of the database in which the index exists in.
    /// </param>
    /// <param name="headerSubPage">
    /// The address of the subpage containing basic information
    /// about the index.
    /// </param>
    public static BTreeSecondaryIndex Open(Header header, Address headerSubPage) {
      BTreeSecondaryIndex instance = new BTreeSecondaryIndex(header, headerSubPage);
      instance.Load();
      return instance;
    } //Open

    #endregion

    /// <summary>
    /// The number of bytes overhead each level subpage has (first node index, first free node index, right level address)
    /// </summary>
    private const int LevelHeaderSize = 8;

    /// <summary>
    /// The number of bytes overhead each match subpage has (next match page address, first free bucket)
    /// </summary>
    private const int MatchHeaderSize = 8;

    /// <summary>
    /// The number of bytes each match bucket has (link, item address)
    /// </summary>
    private const int OverflowMatchSize = 8;

    private const int KeyComparerOffset = 0;
    private const int MatchOverflowSizeOffset = 12;
    private const int FirstLevelPageOffset = 16;
    private const int FirstMatchPageOffset = 22;

    private const SubPageSize HeaderPageSize = SubPageSize.SubPage64;
    private const byte OverflowMatchMask = (byte)128;

    private SubPageSize levelSubPageSize;
    private int nodeSize;
    private int matchAddressOffset;

    private SubPageSize matchSubPageSize;

    private Address firstLevelSubPageAddress;
    private Address firstMatchSubPageAddress;

    private bool splitRight;

    private int nodesPerSubPage;

    private AddressList matchCache = new AddressList();

    private bool transactionStateSaved = false;

    /// <summary>
    /// Creates a new B-Tree secondary index. A B-Tree is a self balancing tree when
    /// it comes to insertions into the index.
    /// </summary>
    /// <param name="header">
    /// The header of the database in which the B-Tree beeing created in.
    /// </param>
    /// <param name="keyComparer">
    /// The key comparer to be used for comparing keys in the B-Tree.
    /// The key comparer will not be serialized, which means any key comparer
    /// provided must be able to construct itself snapshotted during creation,
    /// and later to be able to construct itself with just the subpage and subpage offset.
    /// </param>
    /// <param name="matchSubPageSize">
    /// If a key is inserted more than once, the first occurrence will be inserted in the
    /// binary tree itself. The next time there is a second occurrence, a MatchPage will be
    /// created, and all duplicate keys will be inserted in that structure.
    ///
    /// This parameter defines the size of the MatchSubPage.
    /// </param>
    private BTreeSecondaryIndex(Header header, Address firstSubPage, IKeyComparer keyComparer, SubPageSize matchSubPageSize)
      : base(header, firstSubPage, keyComparer) {
      this.matchSubPageSize = matchSubPageSize;
    } //BTreeSecondaryIndex

    private BTreeSecondaryIndex(Header header, Address headerSubPageAddress)
      : base(header, headerSubPageAddress) {
    } //BTreeSecondaryIndex

    private void Initialize() {
      UpdateSubPageSize();
      using (ISubPage first_level_subpage = header.AllocateSubPage(levelSubPageSize)) {
        firstLevelSubPageAddress = first_level_subpage.Address;
        first_level_subpage.WriteByte(0, 0); //first node index == 0
        first_level_subpage.WriteByte(1, 1); //first free node index == 1
        first_level_subpage.WriteAddress(2, Address.Zero); //level == LEAF
        //Indicate that the nodes are empty by pointing to the next node index in the first byte
        //of each node, so that all free nodes are connected to each other. The last nodes next
        //node index is 0 indicating that that is the last node.
        for (int i = 1; i <= nodesPerSubPage; i++) {
          int offset = LevelHeaderSize + (i - 1) * nodeSize;
          if (i < nodesPerSubPage) //as long as this is not the last node. Point to the next node index (1 based)
            first_level_subpage.WriteByte(offset, (byte)(i + 1));
          else //is last node, point to NULL (no index)
            first_level_subpage.WriteByte(offset, 0);
        }
      }
      using (ISubPage header_subpage = pager.GetWriteSubPage(headerSubPageAddress, HeaderPageSize)) {
        keyComparer.Serialize(header_subpage, KeyComparerOffset);
        header_subpage.WriteInt32(MatchOverflowSizeOffset, (int)matchSubPageSize);
        header_subpage.WriteAddress(FirstLevelPageOffset, firstLevelSubPageAddress);
        header_subpage.WriteAddress(FirstMatchPageOffset, Address.Zero);
      }
    } //Initialize

    private void Load() {
      //load
      using (IReadOnlySubPage header_subpage = pager.GetSubPage(headerSubPageAddress, HeaderPageSize)) {
        keyComparer = KeyComparer.GetKeyComparer(header_subpage, KeyComparerOffset);
        matchSubPageSize = (SubPageSize)header_subpage.ReadInt32(MatchOverflowSizeOffset);
        firstLevelSubPageAddress = header_subpage.ReadAddress(FirstLevelPageOffset);
        firstMatchSubPageAddress = header_subpage.ReadAddress(FirstMatchPageOffset);
      }
      UpdateSubPageSize();
    } //Load

    /// <summary>
    /// The overflow bit on a node means its item slot points at a match bucket instead of a row. A
    /// first duplicate moves the existing row address into a two-bucket chain, and later duplicates
    /// are pushed onto the front of that chain.
    /// </summary>
    private void InsertMatchOverflow(IReadOnlySubPage page, int nodeOffset, Address newItemAddress) {
      byte node_index = page.ReadByte(nodeOffset + 0);
      byte overflow_bit = (byte)(node_index & OverflowMatchMask);
      node_index = (byte)(node_index & ~OverflowMatchMask);
      //Lets store two elements in the match page.
      if (overflow_bit == 0x0) {
        // Both buckets must come from the same match page, because bucket links are 16-bit offsets
        // within one subpage.
        using (ISubPage match_page = GetFreeMatchPage(2)) {
          int bucket1 = AllocateMatchBucket(match_page);
          int bucket2 = AllocateMatchBucket(match_page);

          match_page.WriteUInt16(bucket1, (ushort)bucket2);
          match_page.WriteAddress(bucket1 + 2, page.ReadAddress(nodeOffset + this.matchAddressOffset)); //old item address from the node

          // The node is switched to the bucket before the second bucket is filled; both writes
          // complete inside this using block, so the chain is whole once it returns.
          using (ISubPage node_page = pager.GetWriteSubPage(page)) {
            node_page.WriteByte(nodeOffset + 0, (byte)(node_index | OverflowMatchMask));
            node_page.WriteAddress(nodeOffset + this.matchAddressOffset, match_page.Address + bucket1); //address of the match bucket
          }

          match_page.WriteUInt16(bucket2, 0); //link
          match_page.WriteAddress(bucket2 + 2, newItemAddress); //new item address
        }
      }
      else //allocate a new bucket, fetch the item address from the node
      {
        Address pointer_address = page.ReadAddress(nodeOffset + this.matchAddressOffset); //address of bucket
        using (IReadOnlySubPage match_subpage = pager.GetSubPage(pointer_address.BaseAddress(this.matchSubPageSize), this.matchSubPageSize)) {
          int pointer = AllocateMatchBucket(match_subpage);
          int old_address_pointer = pointer_address.OffsetInSubPage(this.matchSubPageSize);
          // AllocateMatchBucket returns 0 when the page holding the current chain head has no free
          // bucket; 0 can never be a real bucket because the header occupies offsets 0-7.
          if (pointer != 0) //enough space to inline two items
          {
            using (ISubPage subpage = pager.GetWriteSubPage(match_subpage)) {
              // The new bucket links to the old head offset, so the newest duplicate is always
              // read first.
              subpage.WriteUInt16(pointer, (ushort)old_address_pointer);
              subpage.WriteAddress(pointer + 2, newItemAddress); //new item address
            }

            using (ISubPage subpage = pager.GetWriteSubPage(page)) {
              subpage.WriteAddress(nodeOffset + this.matchAddressOffset, match_subpage.Address + pointer);
            }
          }
          else //Store three or more items in the match chain
          {
            // The chain cannot grow in its full page, so a new page gets the new item plus a link
            // bucket. The link bucket is marked by next == ushort.MaxValue, and its address field
            // holds the old chain head on the other page.
            using (ISubPage free_match_subpage = this.GetFreeMatchPage(2)) {
              int old_index = AllocateMatchBucket(free_match_subpage);
              pointer = AllocateMatchBucket(free_match_subpage);
              free_match_subpage.WriteUInt16(old_index, (ushort)pointer);
              free_match_subpage.WriteAddress(old_index + 2, newItemAddress);
              free_match_subpage.WriteUInt16(pointer, ushort.MaxValue);
              free_match_subpage.WriteAddress(pointer + 2, page.ReadAddress(nodeOffset + this.matchAddressOffset));
              using (ISubPage subpage = pager.GetWriteSubPage(page)) {
                subpage.WriteAddress(nodeOffset + this.matchAddressOffset, free_match_subpage.Address + old_index);
              }
            }
          }
        }
      }
    } //InsertMatchOverflow

    /// <summary>
    /// Free buckets form runs: the head offset lives at byte 6 and each run stores (next run
    /// offset, run length). Taking a bucket shortens the first run by moving its start one bucket
    /// (8 bytes) forward, or unlinks the run once it is used up. A return of 0 means the page is
    /// full.
    /// </summary>
    private int AllocateMatchBucket(IReadOnlySubPage matchPage) {
      int firstValidBucket = matchPage.ReadUInt16(6);
      if (firstValidBucket == 0)
        return 0;

      ushort nextPointer = matchPage.ReadUInt16(firstValidBucket);
      int freeCount = matchPage.ReadUInt16(firstValidBucket + 2);
      using (ISubPage subpage = pager.GetWriteSubPage(matchPage)) {
        if ((--freeCount) == 0) {
          subpage.WriteUInt16(6, nextPointer);
        }
        else {
          subpage.WriteUInt16(firstValidBucket + OverflowMatchSize, nextPointer);
          subpage.WriteUInt16(firstValidBucket + OverflowMatchSize + 2, (ushort)freeCount);
          subpage.WriteUInt16(6, (ushort)(firstValidBucket + OverflowMatchSize));
        }
      }
      return firstValidBucket;
    } //AllocateMatchBucket

    /// <summary>
    /// Returns a bucket to the offset-ordered free-run list and merges it with an adjacent run
    /// before or after when they touch. The walk starts at the header slot at offset 6 so the head
    /// pointer is updated like any other link.
    /// </summary>
    private void FreeMatchBucket(ISubPage page, int matchOffset) {
      int startOfList = 6;
      int lastFreeBucketOffset = 0;
      int next;
      for (int index = startOfList; index != 0; index = next) {
        next = page.ReadUInt16(index);
        if (next == 0) //very last item, just append it here
        {
          int lastFreeCount;
          // Offset 6 is the header slot, not a run, so it has no length field to read.
          if (index >= 8)
            lastFreeCount = page.ReadUInt16(index + 2);
          else
            lastFreeCount = 0;

          // A bucket that directly follows the last run just extends that run's length.
          if (index + lastFreeCount * OverflowMatchSize == matchOffset) {
            lastFreeBucketOffset = lastFreeCount + 1;
            page.WriteUInt16(index + 2, (ushort)lastFreeBucketOffset);
          }
          else {
            page.WriteUInt16(index, (ushort)matchOffset);
            page.WriteUInt16(matchOffset, 0);
            page.WriteUInt16(matchOffset + 2, 1);
          }
        }
        else if (next > matchOffset) //found a pointer
        {
          // An index below 8 means the predecessor is the header head pointer, so the freed bucket
          // becomes the new first run.
          if (index < OverflowMatchSize) //first unused match bucket index
          {
            if (matchOffset + OverflowMatchSize == next) //directly after first unused match bucket index
            {
              var otherAddress = page.ReadUInt16(next);
              var otherBucketCount = page.ReadUInt16(next + 2);
              page.WriteUInt16(matchOffset, otherAddress);
              lastFreeBucketOffset = otherBucketCount + 1;
              page.WriteUInt16(matchOffset + 2, (ushort)lastFreeBucketOffset);
            }
            else //not overlapping
            {
              page.WriteUInt16(matchOffset, (ushort)next);
              page.WriteUInt16(matchOffset + 2, 1);
            }
            page.WriteUInt16(6, (ushort)matchOffset);
          }
          else //match offset in between other match offsets
          {
            int previousLastFreeBucketCount = page.ReadUInt16(index + 2);

            // Example: a run at 16 with length 2 covers 16 and 24, so a bucket freed at 32 joins
            // it. If the next run starts at 40, all three pieces merge into one run.
            if (index + previousLastFreeBucketCount * OverflowMatchSize == matchOffset) //match offset is directly after last free bucket index
            {
              if (matchOffset + OverflowMatchSize == next) //match offset is directly in between last free bucket index and next used bucket index
              {
                var otherAddress = page.ReadUInt16(next);
                var otherBucketCount = page.ReadUInt16(next + 2);
                page.WriteUInt16(index, otherAddress);
                lastFreeBucketOffset = previousLastFreeBucketCount + 1 + otherBucketCount;
                page.WriteUInt16(index + 2, (ushort)lastFreeBucketOffset);
              }
              else {
                page.WriteUInt16(index + 2, (ushort)(previousLastFreeBucketCount + 1));
              }
            }
            else //no overlapping
            {
              page.WriteUInt16(index, (ushort)matchOffset);
              if (matchOffset + OverflowMatchSize == next) //match offset is directly in before next used bucket index
              {
                var otherAddress = page.ReadUInt16(next);
                var otherBucketCount = page.ReadUInt16(next + 2);
                page.WriteUInt16(matchOffset, otherAddress);
                page.WriteUInt16(matchOffset + 2, (ushort)(otherBucketCount + 1));
              }
              else {
                page.WriteUInt16(matchOffset, (ushort)next);
                page.WriteUInt16(matchOffset + 2, 1);
              }
            }
          }
          break;
        }
      }
      // lastFreeBucketOffset only gets set when runs merge, so it equals the page's bucket
      // capacity only when the whole page is free again, and only then is the page given back.
      if (lastFreeBucketOffset == (page.Size - MatchHeaderSize) / OverflowMatchSize)
        ReleaseFreeMatchPage(page);

    } //FreeMatchBucket

    /// <summary>
    /// Unlinks an empty match page from the singly linked page list, loading the list into
    /// matchCache lazily as far as needed, and updates the header when the first page goes.
    /// </summary>
    private void ReleaseFreeMatchPage(ISubPage page) {
      for (int freeSubpageIndex = 0; ; freeSubpageIndex++) {
        if (freeSubpageIndex >= matchCache.Count) { //not cached yet, load the next match page address
          if (freeSubpageIndex == 0) {
            if (firstMatchSubPageAddress == Address.Zero)
              return;
            matchCache.Add(firstMatchSubPageAddress);
          }
          else {
            Address previousSubpageAddress = matchCache[freeSubpageIndex - 1];
            Address nextSubpageAddress;
            using (IReadOnlySubPage previous_subpage = pager.GetSubPage(previousSubpageAddress, matchSubPageSize))
              nextSubpageAddress = previous_subpage.ReadAddress(0);
            if (nextSubpageAddress == Address.Zero)
              return;
            matchCache.Add(nextSubpageAddress);
          }
        }

        Address freeSubpageAddress = matchCache[freeSubpageIndex];
        if (freeSubpageAddress == page.Address) {
          if (freeSubpageIndex == 0) //first match page
          {
            firstMatchSubPageAddress = page.ReadAddress(0);
            using (ISubPage header_subpage = pager.GetWriteSubPage(headerSubPageAddress, HeaderPageSize)) {
              header_subpage.WriteAddress(FirstMatchPageOffset, firstMatchSubPageAddress);
            }
          }
          else {
            Address previousMatchSubPageAddress = matchCache[freeSubpageIndex - 1];
            Address nextMatchSubPageAddress = page.ReadAddress(0);
            using (ISubPage previous_match_subpage = pager.GetWriteSubPage(previousMatchSubPageAddress, matchSubPageSize)) {
              previous_match_subpage.WriteAddress(0, nextMatchSubPageAddress);
            }
          }
          // Freeing comes after relinking because the next-page address is read from the page
          // itself.
          header.FreeSubPage(page);
          matchCache.RemoveAt(freeSubpageIndex);
          return;
        }
      }
    } //ReleaseFreeMatchPage

    /// <summary>
    /// Returns a writable match page with at least freeBucketCount free buckets. It scans the
    /// cached and on-disk page list in order, and a fresh page is appended to the tail only when no
    /// page qualifies. The caller must dispose the returned page.
    /// </summary>
    private ISubPage GetFreeMatchPage(int freeBucketCount) {
      for (int m = 0; ; m++) {
        if (m >= matchCache.Count) { //not cached, but was there ever a firstMatchSubpage?
          if (m == 0) {
            if (firstMatchSubPageAddress == Address.Zero) {
              ISubPage page = header.AllocateSubPage(matchSubPageSize);
              try {
                matchCache.Add(page.Address);
                firstMatchSubPageAddress = page.Address;
                using (ISubPage header_subpage = pager.GetWriteSubPage(headerSubPageAddress, HeaderPageSize)) {
                  header_subpage.WriteAddress(FirstMatchPageOffset, firstMatchSubPageAddress);
                }
                page.WriteAddress(0, Address.Zero); //next match page address
                page.WriteUInt16(6, (ushort)MatchHeaderSize); //first unused match bucket
                page.WriteUInt16(8, 0); //link
                // The whole bucket area starts as a single free run beginning at offset 8.
                page.WriteUInt16(10, unchecked((ushort)((page.Size - MatchHeaderSize) / OverflowMatchSize))); //bucket count
                return page;
              }
              catch {
                page.Dispose();
                throw;
              }
            }
            matchCache.Add(firstMatchSubPageAddress);
          } //if
          else {
            Address previous_subpage_address = matchCache[m - 1];
            using (IReadOnlySubPage previous_subpage = pager.GetSubPage(previous_subpage_address, matchSubPageSize)) {
              Address next_match_subpage_address = previous_subpage.ReadAddress(0);
              if (next_match_subpage_address == Address.Zero) {
                ISubPage subpage = header.AllocateSubPage(matchSubPageSize);
                try {
                  matchCache.Add(subpage.Address);
                  // The new page is linked from the previous tail before it is returned, so the
                  // list is never cut off from it.
                  using (ISubPage write_previous_subpage = pager.GetWriteSubPage(previous_subpage))
                    write_previous_subpage.WriteAddress(0, subpage.Address);
                  subpage.WriteAddress(0, Address.Zero); //next match page address
                  subpage.WriteUInt16(6, (ushort)MatchHeaderSize); //first unused match bucket
                  subpage.WriteUInt16(8, 0); //link
                  subpage.WriteUInt16(10, unchecked((ushort)((subpage.Size - MatchHeaderSize) / OverflowMatchSize))); //bucket count
                  return subpage;
                }
                catch {
                  subpage.Dispose();
                  throw;
                }
              }
              matchCache.Add(next_match_subpage_address);
            }
          }
        }

        using (IReadOnlySubPage match_subpage = pager.GetSubPage(matchCache[m], matchSubPageSize)) {
          int free_bucket_count = 0;

          int next_free = match_subpage.ReadUInt16(6);
          // Counting stops once enough buckets are found, so a full scan of the run list only
          // happens on pages that come out too small.
          while (next_free != 0 && free_bucket_count < freeBucketCount) {
            free_bucket_count += match_subpage.ReadUInt16(next_free + 2);
            next_free = match_subpage.ReadUInt16(next_free + 0);
          }
          if (free_bucket_count >= freeBucketCount)
            return pager.GetWriteSubPage(match_subpage);
        }
      }
    } //GetFreeMatchPage

    /// <summary>
    /// Splits a full non-root level page. The lower half stays in place, the upper half moves to a
    /// new page, and the middle node is inserted into the parent with the left page as its child.
    /// Returns the page that should receive the key, or Address.Zero if the key equalled the
    /// promoted key and was stored as a duplicate.
    /// </summary>
    private Address SplitLevel(IReadOnlySubPage leftSubPage, Address parentAddress, object key, Address itemAddress) {
      //Figure out where to split the nodes in the subpage:
      int splitLeft;
      int splitRight;
      // With an even node count the extra node goes to alternate sides from one split to the next,
      // and the toggled flag is part of the rolled-back transaction state.
      if ((nodesPerSubPage & 1) != 0)
        splitLeft = splitRight = (nodesPerSubPage / 2);
      else {
        int middle = (nodesPerSubPage / 2);
        if (this.splitRight) {
          splitLeft = middle - 1;
          splitRight = middle;
        }
        else {
          splitLeft = middle;
          splitRight = middle - 1;
        }
        this.splitRight = !this.splitRight;
      }

      using (ISubPage right_subpage = header.AllocateSubPage(levelSubPageSize)) {
        using (ISubPage left_subpage = pager.GetWriteSubPage(leftSubPage)) {
          //setup the right level subpage
          right_subpage.WriteByte(0, 1);
          right_subpage.WriteByte(1, (byte)(splitRight + 1));
          // The old right-level pointer of the left page now belongs to the new right page, which
          // holds the larger keys.
          right_subpage.WriteAddress(2, leftSubPage.ReadAddress(2));
          byte currentIndex = leftSubPage.ReadByte(0);
          byte lastNodeInLeftSubPage = 0;
          for (int i = 1; i <= splitLeft; i++) {
            int currentOffset = this.GetOffset(currentIndex);
            byte nodeIndex = leftSubPage.ReadByte(currentOffset);
            if (i == splitLeft) {
              lastNodeInLeftSubPage = nodeIndex;
              // The last kept node ends its list but keeps its own overflow bit.
              left_subpage.WriteByte(currentOffset, (byte)(lastNodeInLeftSubPage & OverflowMatchMask));
              lastNodeInLeftSubPage = (byte)(lastNodeInLeftSubPage & ~OverflowMatchMask);
            }
            else
              currentIndex = (byte)(nodeIndex & ~OverflowMatchMask);
          }
          int lastNodeOffset = this.GetOffset(lastNodeInLeftSubPage);
          // The promoted node's left child becomes the left page's right-level pointer.
          left_subpage.WriteAddress(2, leftSubPage.ReadAddress(lastNodeOffset + 1));
          currentIndex = leftSubPage.ReadByte(lastNodeOffset);
          object promotedKey = leftSubPage.ReadKey(lastNodeOffset + 1 + 6, this.keyComparer);
          Address promotedItemAddress = leftSubPage.ReadAddress(lastNodeOffset + this.matchAddressOffset);
          byte overflow = (byte)(currentIndex & OverflowMatchMask);
          currentIndex = (byte)(currentIndex & ~OverflowMatchMask);

          for (int i = 1; i <= splitRight; i++) {
            int currentOffset = this.GetOffset(currentIndex);
            int rightOffset = this.GetOffset(i);

            byte nodeIndex = leftSubPage.ReadByte(currentOffset);

            byte nextNodeOverflow = (byte)(nodeIndex & OverflowMatchMask);

            if (i == splitRight) {
              right_subpage.WriteByte(rightOffset, nextNodeOverflow); //no next node pointer, only overflow bit
            }
            else {
              right_subpage.WriteByte(rightOffset, (byte)((i + 1) | nextNodeOverflow)); //write next node pointer
            }
            leftSubPage.CopyTo(right_subpage, rightOffset + 1, currentOffset + 1, nodeSize - 1); //copy the rest of the node

            currentIndex = (byte)(nodeIndex & ~OverflowMatchMask); //be aware of the possble previously copied overflow bit
          }

          for (int i = splitRight + 1; i <= nodesPerSubPage; i++) {
            int rightOffset = GetOffset(i);
            if (i == this.nodesPerSubPage)
              right_subpage.WriteByte(rightOffset, 0); //no next node pointer
            else
              right_subpage.WriteByte(rightOffset, (byte)(i + 1)); //write next node pointer
          }

          using (ISubPage parent_page = pager.GetWriteSubPage(parentAddress, levelSubPageSize)) {
            // Finds the first parent node whose key is below the promoted key, inserts the
            // promoted node before it, and points that node's left child at the new right page. If
            // no such node exists, the promoted node is appended and the parent's right-level
            // pointer takes the right page.
            byte previousParentIndex = 0;
            byte currentParentIndex = parent_page.ReadByte(0);
            while ((currentParentIndex & ~OverflowMatchMask) != 0) {
              int currentParentOffset = this.GetOffset(currentParentIndex);
              byte parentIndex = parent_page.ReadByte(currentParentOffset);
              int compare = parent_page.CompareKey(currentParentOffset + 7, this.keyComparer, promotedKey);
              if (compare < 0/*search key*/) {
                this.InsertNode(parent_page, previousParentIndex, currentParentIndex, leftSubPage.Address, promotedKey, promotedItemAddress, overflow);
                int nextNodeOffset = GetOffset(currentParentIndex);
                parent_page.WriteAddress(nextNodeOffset + 1, right_subpage.Address);
                break;
              }
              previousParentIndex = currentParentIndex;
              currentParentIndex = parentIndex;
            } //traverse to parent node in this page
            if ((currentParentIndex & ~OverflowMatchMask) == 0) {
              this.InsertNode(parent_page, previousParentIndex, currentParentIndex, leftSubPage.Address, promotedKey, promotedItemAddress, overflow);
              parent_page.WriteAddress(2, right_subpage.Address);
            }

            //the promoted node becomes the first free node in left_subpage (need to do last, since InsertNode may need to use subpagewrite)
            left_subpage.WriteByte(1, lastNodeInLeftSubPage);

            //write free nodes to left subpage
            byte nodeIndex = lastNodeInLeftSubPage;
            // The nodes chained after the promoted one are rebuilt as the free list with their
            // overflow bits cleared.
            for (; nodeIndex != 0;) {
              int nodeOffset = GetOffset(nodeIndex);
              byte next_node = (byte)(leftSubPage.ReadByte(nodeOffset) & ~OverflowMatchMask);
              left_subpage.WriteByte(nodeOffset, next_node);
              nodeIndex = next_node;
            }

            int cmpMid = this.keyComparer.Compare(key, promotedKey);
            if (cmpMid == 0) {
              // The promoted node was inserted right after previousParentIndex, or as the first
              // node when there is no previous node, so it is found from there.
              byte _parentIndex;
              if ((previousParentIndex & ~OverflowMatchMask) == 0)
                _parentIndex = parent_page.ReadByte(0);
              else
                _parentIndex = (byte)(parent_page.ReadByte(GetOffset(previousParentIndex)) & ~OverflowMatchMask);

              int nodeOffset = GetOffset(_parentIndex);

              InsertMatchOverflow(parent_page, nodeOffset, itemAddress);
              return Address.Zero;
            }
            else if (cmpMid < 0)
              return leftSubPage.Address;
            else
              return right_subpage.Address;
          }
        }
      }
    } //SplitLevel

    /// <summary>
    /// Splits the root. Both halves move into new pages and the root page keeps only the promoted
    /// node, so the root address in the header never changes. The return value has the same meaning
    /// as in SplitLevel.
    /// </summary>
    private Address SplitRoot(IReadOnlySubPage levelSubPage, object key, Address itemAddress) {
      //Figure out where to split the nodes in the subpage:
      int splitLeftSubPageCount;
      int splitRightSubPageCount;
      if ((nodesPerSubPage & 1) != 0)
        splitLeftSubPageCount = splitRightSubPageCount = (nodesPerSubPage / 2);
      else {
        int middle = (nodesPerSubPage / 2);
        if (splitRight) {
          splitRightSubPageCount = middle - 1;
          splitLeftSubPageCount = middle;
        }
        else {
          splitRightSubPageCount = middle;
          splitLeftSubPageCount = middle - 1;
        }
        splitRight = !splitRight;
      }

      byte currentIndex = levelSubPage.ReadByte(0);

      byte promotedNodeIndex = 0;
      int promotedNodeOffset;
      byte promotedNodeOverflow;

      Address left_subpage_address;
      Address right_subpage_address;
      // The first run of nodes in list order goes to this page, which becomes the promoted node's
      // left child.
      using (ISubPage left_subpage = header.AllocateSubPage(levelSubPageSize)) {
        //we will reuse this first level subpage as the resulting parent level subpage, so level stays same
        left_subpage_address = left_subpage.Address;
        left_subpage.WriteByte(0, 1);
        left_subpage.WriteByte(1, (byte)(splitRightSubPageCount + 1));

        for (int index = 1; index <= splitRightSubPageCount; index++) {
          int currentOffset = (LevelHeaderSize + (currentIndex - 1) * nodeSize);
          int rightOffset = (LevelHeaderSize + (index - 1) * nodeSize);

          byte nodeIndex = levelSubPage.ReadByte(currentOffset);

          byte nextNodeOverflow = (byte)(nodeIndex & OverflowMatchMask);

          if (index == splitRightSubPageCount) {
            left_subpage.WriteByte(rightOffset, nextNodeOverflow); //write overflow bits
          }
          else {
            left_subpage.WriteByte(rightOffset, (byte)((index + 1) | nextNodeOverflow)); //write next node pointer including overflow bit
          }
          levelSubPage.CopyTo(left_subpage, rightOffset + 1, currentOffset + 1, nodeSize - 1); //copy the rest of the node

          currentIndex = (byte)(nodeIndex & ~OverflowMatchMask);
        }

        for (int index = splitRightSubPageCount + 1; index <= nodesPerSubPage; index++) {
          int rightOffset = (LevelHeaderSize + (index - 1) * nodeSize);
          if (index == nodesPerSubPage) {
            left_subpage.WriteByte(rightOffset, 0); //no next node pointer, no overflow bit
          }
          else {
            left_subpage.WriteByte(rightOffset, (byte)(index + 1)); //write next node pointer, no overflow bit
          }
        }
        promotedNodeIndex = currentIndex;
        promotedNodeOffset = (LevelHeaderSize + (promotedNodeIndex - 1) * nodeSize);
        byte nodeIndex2 = levelSubPage.ReadByte(promotedNodeOffset);
        promotedNodeOverflow = (byte)(nodeIndex2 & OverflowMatchMask);
        currentIndex = (byte)(nodeIndex2 & ~OverflowMatchMask);
        left_subpage.WriteAddress(2, levelSubPage.ReadAddress(promotedNodeOffset + 1));
      }

      using (ISubPage right_subpage = header.AllocateSubPage(levelSubPageSize)) {
        right_subpage_address = right_subpage.Address;
        right_subpage.WriteByte(0, 1);
        right_subpage.WriteByte(1, (byte)(splitLeftSubPageCount + 1));

        for (int index = 1; index <= splitLeftSubPageCount; index++) {
          int currentOffset = (LevelHeaderSize + (currentIndex - 1) * nodeSize);
          int rightOffset = (LevelHeaderSize + (index - 1) * nodeSize);

          byte nodeIndex = levelSubPage.ReadByte(currentOffset);

          byte nextNodeOverflow = (byte)(nodeIndex & OverflowMatchMask);

          if (index == splitLeftSubPageCount) {
            right_subpage.WriteByte(rightOffset, nextNodeOverflow); //write overflow bits
          }
          else {
            right_subpage.WriteByte(rightOffset, (byte)((index + 1) | nextNodeOverflow)); //write next node pointer, including overflow bit
          }
          levelSubPage.CopyTo(right_subpage, rightOffset + 1, currentOffset + 1, nodeSize - 1); //copy the rest of the node

          currentIndex = (byte)(nodeIndex & ~OverflowMatchMask);
        }

        for (int index = splitLeftSubPageCount + 1; index <= nodesPerSubPage; index++) {
          int rightOffset = (LevelHeaderSize + (index - 1) * nodeSize);
          if (index == nodesPerSubPage) {
            right_subpage.WriteByte(rightOffset, 0); //no next node pointer, no overflow bit
          }
          else {
            right_subpage.WriteByte(rightOffset, (byte)(index + 1)); //write next node pointer, no overflow bit
          }
        }
        // The right half inherits the old root's right-level pointer.
        right_subpage.WriteAddress(2, levelSubPage.ReadAddress(2));
      }

      using (ISubPage write_page = pager.GetWriteSubPage(levelSubPage)) {
        write_page.WriteByte(0, promotedNodeIndex); //first node, remove overflow bit
        // The free list starts at 1, or at 2 when node 1 is the promoted node.
        write_page.WriteByte(1, (byte)(promotedNodeIndex == 1 ? 2 : 1)); //first free node
        write_page.WriteAddress(2, right_subpage_address); //right level is right subpage
        write_page.WriteByte(promotedNodeOffset, promotedNodeOverflow); //the only used node has the overflow bit
        write_page.WriteAddress(promotedNodeOffset + 1, left_subpage_address); //the only used node left address.

        //Free all other nodes
        for (int index = 1; index <= nodesPerSubPage; index++) {
          if (index == promotedNodeIndex)
            continue; //skip used node

          int offset = GetOffset(index);
          int nextIndex = index + 1;
          // The free chain skips the promoted node; if that node is the last index, the chain ends
          // one node earlier.
          if (index == nodesPerSubPage)
            nextIndex = 0;
          else if (nextIndex == promotedNodeIndex) {
            if (promotedNodeIndex != nodesPerSubPage)
              nextIndex++;
            else
              nextIndex = 0;
          }
          write_page.WriteByte(offset, (byte)nextIndex);
        }
      }

      // The root page was rewritten above, but the promoted node's key bytes were left untouched,
      // so they can still be compared here.
      int cmp = levelSubPage.CompareKey(promotedNodeOffset + 1 + 6, keyComparer, key);
      if (cmp == 0) {
        InsertMatchOverflow(levelSubPage, promotedNodeOffset, itemAddress);
        return Address.Zero;
      }
      else if (cmp < 0)
        return left_subpage_address;
      else
        return right_subpage_address;
    } //SplitRoot

    /// <summary>
    /// Takes the head of the free list and links it between previousIndex and nextIndex. The
    /// previous node keeps its own overflow bit and the new node gets the given overflow bit.
    /// Because of this, nodeIndex bytes stored in the page must be masked before use.
    /// </summary>
    private void InsertNode(IReadOnlySubPage levelSubPage, byte previousIndex, byte nextIndex, Address leftLevelAddress, object key, Address itemAddress, byte overflow) {
      byte originalIndexOverflowBit = (byte)(nextIndex & OverflowMatchMask);
      previousIndex = (byte)(previousIndex & ~OverflowMatchMask);

      byte currentFirstNodeIndex = levelSubPage.ReadByte(1);
      int currentFirstNodeOffset = GetOffset(currentFirstNodeIndex);

      using (ISubPage subpage = pager.GetWriteSubPage(levelSubPage)) {
        //maintain linked-list of free nodes
        subpage.WriteByte(1, levelSubPage.ReadByte(currentFirstNodeOffset));

        //point to new node from previous node (if exists)
        if (previousIndex != 0) {
          int previousOffset = GetOffset(previousIndex);
          subpage.WriteByte(previousOffset, (byte)(currentFirstNodeIndex | originalIndexOverflowBit));
        }
        else
          subpage.WriteByte(0, currentFirstNodeIndex);

        //write node
        subpage.WriteByte(currentFirstNodeOffset, (byte)((nextIndex & ~OverflowMatchMask) | overflow));
        subpage.WriteAddress(currentFirstNodeOffset + 1, leftLevelAddress);
        subpage.WriteKey(currentFirstNodeOffset + 7, keyComparer, key);
        subpage.WriteAddress(currentFirstNodeOffset + matchAddressOffset, itemAddress);
      }
    } //InsertNode

    /// <summary>
    /// Moves a frame one node forward along its page's list and asks the callback whether to return
    /// the node and whether to go left or right. At the end of the list, NodeOffset 0 marks the
    /// page's right-level pointer as the next left descent.
    /// </summary>
    private void InternalGetItems(StackFrame frame, SelectKeyCallback keyCallback, object state) {
      using (IReadOnlySubPage node_subpage = pager.GetSubPage(frame.LevelAddress, levelSubPageSize)) {
        byte nodeIndex;
        if (frame.NodeOffset < 0)
          nodeIndex = node_subpage.ReadByte(0);
        else
          nodeIndex = node_subpage.ReadByte(frame.NodeOffset);

        if ((nodeIndex & ~OverflowMatchMask) != 0)
          frame.NodeOffset = GetOffset(nodeIndex);
        else {
          frame.NodeOffset = 0;
          Address next_level = node_subpage.ReadAddress(2);
          frame.ContinueLeft = next_level != Address.Zero;
          frame.ContinueRight = false;
          frame.ReturnNode = false;

          return;
        }
        object key = node_subpage.ReadKey(frame.NodeOffset + 1 + 6, keyComparer);
        bool continueLeft, continueRight;
        bool success = keyCallback(key, state, out continueLeft, out continueRight);
        frame.ReturnNode = success;
        frame.ContinueLeft = continueLeft && node_subpage.ReadAddress(frame.NodeOffset + 1) != Address.Zero;
        frame.ContinueRight = continueRight;
      }
    } //InternalGetItems

    /// <summary>
    /// With itemAddress zero the key and all its duplicates are removed. Otherwise only that row is
    /// removed from the match chain, and the node itself goes only when it had no chain. A chain of
    /// one left after removal is inlined back into the node.
    /// </summary>
    private void InternalRemoveItem(IReadOnlySubPage levelSubPage, Address parentSubPageAddress, byte parentLevelNodeIndex, byte previousNodeIndex, byte currentNodeIndex, Address itemAddress) {
      int currentOffset = GetOffset(currentNodeIndex);
      Address addr = levelSubPage.Address;

      byte currentNodeIndexOverflowBit = levelSubPage.ReadByte(currentOffset);

      bool physicalKeyShouldBeRemoved = false;
      if (itemAddress == Address.Zero) //free entire list
      {
        physicalKeyShouldBeRemoved = true;
        if ((currentNodeIndexOverflowBit & OverflowMatchMask) != 0) {
          Address matchAddress = levelSubPage.ReadAddress(currentOffset + this.matchAddressOffset);
          while (matchAddress != Address.Zero) {
            using (ISubPage match_subPage = pager.GetWriteSubPage(matchAddress.BaseAddress(this.matchSubPageSize), this.matchSubPageSize)) {
              int matchOffset = matchAddress.OffsetInSubPage(this.matchSubPageSize);
              int link = match_subPage.ReadUInt16(matchOffset);
              FreeMatchBucket(match_subPage, matchOffset);

              // ushort.MaxValue marks a link bucket whose address continues the chain on another
              // page.
              while (link != 0 && link != unchecked(ushort.MaxValue)) {
                int next = match_subPage.ReadUInt16(link);
                if (next == unchecked(ushort.MaxValue)) {
                  matchAddress = match_subPage.ReadAddress(link + 2);
                }
                FreeMatchBucket(match_subPage, link);
                link = next;
              }

              if (link == 0)
                matchAddress = Address.Zero;
            }
          } //while (address != Address.Zero)
        } //if (overflow)
      }
      else if ((currentNodeIndexOverflowBit & OverflowMatchMask) == 0) //no linked list, not the one we're looking for
        physicalKeyShouldBeRemoved = true;
      else //we are looking for an aliased key
      {
        Address previousMatchAddress = Address.Zero;
        Address currentMatchAddress = levelSubPage.ReadAddress(currentOffset + this.matchAddressOffset);
        while (currentMatchAddress != Address.Zero) {
          using (IReadOnlySubPage match_subpage = pager.GetSubPage(currentMatchAddress.BaseAddress(this.matchSubPageSize), this.matchSubPageSize)) {
            int nodeCount = 0;
            int previousOffset = 0;
            int offset = currentMatchAddress.OffsetInSubPage(this.matchSubPageSize);
            int nextOffset;
            while (offset != 0 && offset != unchecked(ushort.MaxValue)) {
              nodeCount++;

              nextOffset = match_subpage.ReadUInt16(offset + 0);
              Address itemStoredAddress = match_subpage.ReadAddress(offset + 2);
              if (nextOffset != unchecked(ushort.MaxValue)) {
                if (itemStoredAddress == itemAddress) //foundit!
                {
                  using (ISubPage subpage = pager.GetWriteSubPage(match_subpage)) {
                    if (previousOffset == 0) //first item in the list was the target
                    {
                      // secondItem is the link from the bucket after the target; 0 or a link
                      // marker means only one real entry remains after the target goes.
                      int secondItem = match_subpage.ReadUInt16(nextOffset);
                      if (secondItem == 0 || secondItem == unchecked(ushort.MaxValue)) //linked list only contains two items, which now becomes 1 -> inline
                      {
                        if (previousMatchAddress == Address.Zero) //linked list addressed in node
                        {
                          // A following cross-page link keeps the overflow bit set, because the
                          // node must still point into a chain.
                          int nextBit = secondItem == 0 ? 0 : OverflowMatchMask;
                          using (ISubPage level_subpage = pager.GetWriteSubPage(levelSubPage)) {
                            level_subpage.WriteByte(currentOffset, (byte)(levelSubPage.ReadByte(currentOffset) & ~OverflowMatchMask | nextBit)); //remove overflow
                            level_subpage.WriteAddress(currentOffset + this.matchAddressOffset, match_subpage.ReadAddress(nextOffset + 2));
                          }
                        }
                        else //linked list addressed in previous match bucket
                        {
                          int previousMatchOffset = previousMatchAddress.OffsetInSubPage(this.matchSubPageSize);
                          using (ISubPage subpage2 = pager.GetWriteSubPage(previousMatchAddress.BaseAddress(this.matchSubPageSize), this.matchSubPageSize)) {
                            subpage2.WriteUInt16(previousMatchOffset, (ushort)secondItem);
                            subpage2.WriteAddress(previousMatchOffset + 2, match_subpage.ReadAddress(nextOffset + 2));
                          }
                        }
                        FreeMatchBucket(subpage, nextOffset);
                      }
                      else //there are three or more items in the list, leave link, but transform them to free list
                      {
                        if (previousMatchAddress == Address.Zero) //linked list addressed in node
                        {
                          using (ISubPage writable_level_subpage = pager.GetWriteSubPage(levelSubPage)) {
                            writable_level_subpage.WriteAddress(currentOffset + this.matchAddressOffset, match_subpage.Address + nextOffset);
                          }
                        }
                        else {
                          int previousMatchOffset = previousMatchAddress.OffsetInSubPage(this.matchSubPageSize);
                          using (ISubPage previous_match_subpage = pager.GetWriteSubPage(previousMatchAddress.BaseAddress(this.matchSubPageSize), this.matchSubPageSize)) {
                            previous_match_subpage.WriteAddress(previousMatchOffset + 2, match_subpage.Address + nextOffset);
                          }
                        }
                      }
                    }
                    else if (nextOffset == 0 && nodeCount == 2) //last item in the list was the target
                    {
                      if (previousMatchAddress == Address.Zero) //linked list addressed in node
                      {
                        using (ISubPage level_subpage = pager.GetWriteSubPage(levelSubPage)) {
                          level_subpage.WriteByte(currentOffset, (byte)(levelSubPage.ReadByte(currentOffset) & ~OverflowMatchMask)); //remove overflow bit
                          level_subpage.WriteAddress(currentOffset + this.matchAddressOffset, match_subpage.ReadAddress(previousOffset + 2));
                        }
                      }
                      else {
                        int previousMatchOffset = previousMatchAddress.OffsetInSubPage(this.matchSubPageSize);
                        using (ISubPage previous_match_subpage = pager.GetWriteSubPage(previousMatchAddress.BaseAddress(this.matchSubPageSize), this.matchSubPageSize)) {
                          previous_match_subpage.WriteUInt16(previousMatchOffset, unchecked((ushort)0));
                          previous_match_subpage.WriteAddress(previousMatchOffset + 2, match_subpage.ReadAddress(previousOffset + 2));
                        }
                      }
                      FreeMatchBucket(subpage, previousOffset);
                    }
                    else {
                      subpage.WriteUInt16(previousOffset + 0, (ushort)nextOffset);
                    }

                    FreeMatchBucket(subpage, offset);

                    currentMatchAddress = Address.Zero;
                    break;
                  }
                }
              }
              else {
                // Following a link bucket; its address is remembered so it can be rewritten if the
                // next page's head changes.
                previousMatchAddress = match_subpage.Address + offset;
                currentMatchAddress = itemStoredAddress;
              }
              previousOffset = offset;
              offset = nextOffset;
            } //foreach address

            if (offset == 0) //last item in list
              currentMatchAddress = Address.Zero;
          } //using
        } //while not last node in list
      } //else

      //remove physical node from b-Tree
      if (physicalKeyShouldBeRemoved) {
        Address leftLevelAddress = levelSubPage.ReadAddress(currentOffset + 1);

        //Operation requires any address from right level?
        Address rightLevelAddress;
        // The right neighbour subtree is the next node's left child, or the page's right-level
        // pointer when this is the last node.
        if ((currentNodeIndexOverflowBit & ~OverflowMatchMask) != 0) {
          int nextOffset = GetOffset(currentNodeIndexOverflowBit);
          rightLevelAddress = levelSubPage.ReadAddress(nextOffset + 1);
        }
        else
          rightLevelAddress = levelSubPage.ReadAddress(2);

        //Is left or right level missing?
        if (rightLevelAddress == Address.Zero || leftLevelAddress == Address.Zero) {
          Address remainingAddress = (rightLevelAddress != Address.Zero) ? rightLevelAddress : leftLevelAddress;

          // This was the only node on the page, so the page is dropped and its one remaining
          // subtree takes its place in the parent, or becomes the new root.
          if ((previousNodeIndex & ~OverflowMatchMask) == 0 && (currentNodeIndexOverflowBit & ~OverflowMatchMask) == 0) //No previous, no next
          {
            //Mergeble with parent node?
            if (parentSubPageAddress == Address.Zero) {
              if (remainingAddress != Address.Zero) {
                firstLevelSubPageAddress = remainingAddress;
                using (ISubPage write_header_subpage = pager.GetWriteSubPage(headerSubPageAddress, HeaderPageSize)) {
                  write_header_subpage.WriteAddress(FirstLevelPageOffset, firstLevelSubPageAddress);
                }
              }
              else {
                using (ISubPage first_level_subpage = pager.GetWriteSubPage(levelSubPage)) {
                  first_level_subpage.WriteByte(currentOffset + 0, first_level_subpage.ReadByte(1));
                  // The last key was removed from the root, so the node returns to the free list
                  // and the empty root page is kept.
                  first_level_subpage.WriteByte(1, (byte)(currentNodeIndex & ~OverflowMatchMask));
                  first_level_subpage.WriteByte(0, 0);
                }
                //The root level is now empty
                return;
              }
            }
            else {
              using (ISubPage parent_page = pager.GetWriteSubPage(parentSubPageAddress, levelSubPageSize)) {
                if ((parentLevelNodeIndex & ~OverflowMatchMask) == 0) {
                  parent_page.WriteAddress(2, remainingAddress);
                }
                else {
                  int parentOffset = GetOffset(parentLevelNodeIndex);
                  parent_page.WriteAddress(parentOffset + 1, remainingAddress);
                }
              }
            }
            using (ISubPage levelPage = pager.GetWriteSubPage(levelSubPage)) {
              header.FreeSubPage(levelPage);
            }
          }
          else {
            using (ISubPage levelPage = pager.GetWriteSubPage(levelSubPage)) {
              if ((previousNodeIndex & ~OverflowMatchMask) != 0) //any previous
              {
                int previousOffset = GetOffset(previousNodeIndex);
                byte retainingOverflow = (byte)(currentNodeIndex & OverflowMatchMask);
                levelPage.WriteByte(previousOffset, (byte)((currentNodeIndexOverflowBit & ~OverflowMatchMask) | retainingOverflow)); //retain continued linkage
              }
              else //no previous (but next)
                levelPage.WriteByte(0, (byte)(currentNodeIndexOverflowBit & ~OverflowMatchMask));

              byte freeFirstIndex = levelPage.ReadByte(1);
              levelPage.WriteByte(currentOffset, freeFirstIndex);
              levelPage.WriteByte(1, (byte)(currentNodeIndex & ~OverflowMatchMask));

              //if we didnt use the right level node, move the left level there.
              if (rightLevelAddress == Address.Zero) {
                if ((currentNodeIndexOverflowBit & ~OverflowMatchMask) != 0) {
                  int nextOffset = GetOffset(currentNodeIndexOverflowBit);
                  levelPage.WriteAddress(nextOffset + 1, leftLevelAddress);
                }
                else
                  levelPage.WriteAddress(2, leftLevelAddress);
              }
            }
          }
        }
        else //looking for internal node switch point
        {
          //Find the highest key in the left level to replace the removed node
          Address currentLevelAddress = leftLevelAddress;

          //We will use this level address to store the tree restoration to
          Address sparkingLevelAddress = addr;

          for (; ; ) {
            using (ISubPage currentLevelPage = pager.GetWriteSubPage(currentLevelAddress, levelSubPageSize)) {
              Address currentRightLevelAddress = currentLevelPage.ReadAddress(2);
              if (currentRightLevelAddress == Address.Zero) //find highest key
              {
                byte previousNodeIndex2 = 0;
                byte currentnodeIndex2 = currentLevelPage.ReadByte(0);
                int currentOffset2;
                byte currentOverflow;

                for (; ; ) {
                  currentOffset2 = GetOffset(currentnodeIndex2);
                  byte nextNodeIndex2 = currentLevelPage.ReadByte(currentOffset2);
                  if ((nextNodeIndex2 & ~OverflowMatchMask) == 0) {
                    currentOverflow = (byte)(nextNodeIndex2 & OverflowMatchMask);
                    break;
                  }
                  previousNodeIndex2 = currentnodeIndex2;
                  currentnodeIndex2 = nextNodeIndex2;
                }
                using (ISubPage levelPage = pager.GetWriteSubPage(levelSubPage)) {
                  levelPage.WriteByte(currentOffset, (byte)((currentNodeIndexOverflowBit & ~OverflowMatchMask) | currentOverflow));
                  // Only the key and item/match address are copied; the node keeps its own left
                  // child and its link, and takes the overflow bit of the moved node.
                  currentLevelPage.CopyTo(levelPage, currentOffset + 1 + 6, currentOffset2 + 1 + 6, keyComparer.KeySize + 6); //copy key and match address only
                }
                Address nextLevelAddress = currentLevelPage.ReadAddress(currentOffset2 + 1);

                //If there was no previous node then the next node replaces this page and level address.
                if ((previousNodeIndex2 & ~OverflowMatchMask) != 0) {
                  //this node was not the only node in its level, just delete it.
                  currentLevelPage.WriteAddress(2, nextLevelAddress); //replace the right-node of this node with our found right-node.
                  int replacedNodeOffset = GetOffset(previousNodeIndex2);
                  currentLevelPage.WriteByte(replacedNodeOffset, (byte)(currentLevelPage.ReadByte(replacedNodeOffset) & OverflowMatchMask));

                  //relink free node to substituted node
                  currentLevelPage.WriteByte(currentOffset2, currentLevelPage.ReadByte(1));
                  currentLevelPage.WriteByte(1, (byte)(currentnodeIndex2 & ~OverflowMatchMask));
                }
                else {
                  // The rightmost page held only the moved node, so that page is freed and its
                  // child takes its place in the page above.
                  if (sparkingLevelAddress != addr) {
                    using (ISubPage subpage = pager.GetWriteSubPage(sparkingLevelAddress, levelSubPageSize)) {
                      subpage.WriteAddress(2, nextLevelAddress);
                    }
                  }
                  else {
                    using (ISubPage first_level_subpage = pager.GetWriteSubPage(levelSubPage)) {
                      first_level_subpage.WriteAddress(currentOffset + 1, nextLevelAddress);
                    }
                  }
                  header.FreeSubPage(currentLevelPage);
                }
                break;
              }
              sparkingLevelAddress = currentLevelAddress;
              currentLevelAddress = currentRightLevelAddress;
            } //using
          } //for ever
        }
      }
    } //InternalRemoveItem

    /// <summary>
    /// Frees the subtree depth first through every node's left child and the right-level pointer.
    /// Match pages are not touched here.
    /// </summary>
    private void DeleteLevel(Address levelAddress) {
      using (ISubPage subpage = pager.GetWriteSubPage(levelAddress, levelSubPageSize)) {
        int currentIndex = subpage.ReadByte(0);
        for (; (currentIndex & ~OverflowMatchMask) != 0;) {
          int currentOffset = GetOffset(currentIndex);
          Address pointer = (subpage.ReadAddress(1 + currentOffset));
          if (pointer != Address.Zero)
            this.DeleteLevel(pointer);
          currentIndex = subpage.ReadByte(currentOffset);
        }
        Address rightAddress = subpage.ReadAddress(2);
        if (rightAddress != Address.Zero)
          DeleteLevel(rightAddress);
        header.FreeSubPage(subpage);
      }
    } //DeleteLevel

    /// <summary>
    /// Node layout: byte 0 is the next-node index with bit 7 as the overflow flag, bytes 1-6 the
    /// left level address, then the key, then a 6-byte item or match-bucket address. Example:
    /// KeySize 10 gives matchAddressOffset 17 and nodeSize 23, so four nodes need 8 + 92 = 100
    /// bytes, the subpage grows from 64 to 128 bytes and holds (128 - 8) / 23 = 5 nodes.
    /// </summary>
    private void UpdateSubPageSize() {
      matchAddressOffset = 7 + keyComparer.KeySize;
      nodeSize = matchAddressOffset + 6; //match address (6)
      int sub_page_size_in_node = LevelHeaderSize + 4 * (nodeSize); //minimum of four nodes in one subpage
      int actual_sub_page_size = 64;
      int index = 0;
      while (actual_sub_page_size < sub_page_size_in_node) {
        actual_sub_page_size *= 2;
        index++;
      }
      levelSubPageSize = (SubPageSize)index;
      nodesPerSubPage = (actual_sub_page_size - LevelHeaderSize) / nodeSize;
      // Node indexes are 1-based and share a byte with the overflow bit, so only 7 bits (1..127)
      // are available for an index.
      if (nodesPerSubPage > 127)
        throw new InvalidOperationException();
    } //UpdateSubPageSize

    /// <summary>
    /// Index is 1-based and may still carry the overflow bit; the mask strips it, so index 1 maps
    /// to offset 8 and index 0 must never be passed in.
    /// </summary>
    private int GetOffset(int index) {
      return LevelHeaderSize + ((index & ~OverflowMatchMask) - 1) * nodeSize;
    } //GetOffset

    private TransactionLog TransactionLog {
      get { return header.TransactionLog; }
    }

    /// <summary>
    /// Only the first change in each transaction records state; Commit or Rollback clears the flag.
    /// </summary>
    private void SaveState() {
      if (this.transactionStateSaved)
        return;

      this.TransactionLog.AddHistoryItem(new TransactionState(this));
      this.transactionStateSaved = true;
    } //SaveState

    #region Public methods

    public override IndexType Type { get { return IndexType.Index; } }

    public override Address GetFirstItem(object key) {
      IEnumerator enumerator = GetItems(key).GetEnumerator();
      if (enumerator.MoveNext())
        return ((PhysicalAddress)enumerator.Current).Address;
      return Address.Zero;
    } //GetFirstItem

    /// <summary>
    /// Point lookup: each list is walked in order, descending into a node's left child at the first
    /// node whose key is on the lower side. A miss gives a result whose enumerator yields nothing.
    /// </summary>
    public override IEnumerable GetItems(object key) {
      Address currentAddress = firstLevelSubPageAddress;

      for (; ; ) {
        using (IReadOnlySubPage subpage = pager.GetSubPage(currentAddress, levelSubPageSize)) {
          byte nextIndex = subpage.ReadByte(0);
          for (; nextIndex != 0;) {
            int offset = GetOffset(nextIndex);
            int cmp = subpage.CompareKey(offset + 1 + 6, keyComparer, key);
            if (cmp == 0/*match*/)
              return new BTreeResult(subpage.Address + offset, this, null, null, null);
            if (cmp < 0) {
              currentAddress = subpage.ReadAddress(offset + 1);
              break;
            }
            nextIndex = (byte)(subpage.ReadByte(offset) & ~OverflowMatchMask);
          }

          if (nextIndex == 0)
            currentAddress = subpage.ReadAddress(2); //we are not interested in an aliased key

          if (currentAddress == Address.Zero)
            return new BTreeResult(Address.Zero, this, null, null, null);
        }
      }
    } //GetItems

    public override IEnumerable GetItems(DataTable table, SelectKeyCallback keyCallback, SelectCallback selectCallback, object state) {
      return new ItemsEnumerable(this, table, keyCallback, selectCallback, state);
    } //GetItems

    private bool SelectAllCallback(object key, object state, out bool continueLeft, out bool continueRight) {
      continueLeft = true;
      continueRight = true;
      return true;
    } //SelectAllCallback

    public override IEnumerable GetAllItems() {
      return new ItemsEnumerable(this, null, SelectAllCallback, null, null);
    } //GetAllItems

    public override void AddItem(object key, Address itemAddress) {
      SaveState();
      Address current_level_subpage_address = firstLevelSubPageAddress;
      Address parentSubPageAddress = Address.Zero;

      for (; ; ) {
        using (IReadOnlySubPage subpage = pager.GetSubPage(current_level_subpage_address, levelSubPageSize)) {
          // Byte 1 is the free-list head; 0 means no free node, so the page is split before the
          // descent continues.
          byte right_address = subpage.ReadByte(1);
          if (right_address == 0) { //subpage is full
            Address result;
            if (parentSubPageAddress == Address.Zero)
              result = SplitRoot(subpage, key, itemAddress); //returns Address.Zero if there was a cmp==0, and stored in the match overflow
            else
              result = SplitLevel(subpage, parentSubPageAddress, key, itemAddress); //returns Address.Zero if there was a cmp==0, and stored in the match overflow

            if (result == Address.Zero)
              break;
            else
              current_level_subpage_address = result;
          }
          else {
            byte lastIndex = 0;
            byte nextIndex = subpage.ReadByte(0);
            while ((nextIndex & ~OverflowMatchMask) != 0) {
              int nextOffset = GetOffset(nextIndex);

              int cmp = subpage.CompareKey(nextOffset + 1 + 6, keyComparer, key);
              if (cmp == 0/*match*/) {
                InsertMatchOverflow(subpage, nextOffset, itemAddress);
                return;
              }
              else if (cmp < 0/*search key*/) {
                current_level_subpage_address = subpage.ReadAddress(nextOffset + 1);
                break;
              }

              lastIndex = nextIndex;
              nextIndex = subpage.ReadByte(nextOffset);
            }

            if ((nextIndex & ~OverflowMatchMask) == 0)
              current_level_subpage_address = subpage.ReadAddress(2);

            //found subpage at leaf node, size is okay, but insert key will also succeed
            //So, it does not make any sence to search for an empty subpage, when parent node connector
            //has already been found. when no parent connector address exists, we will not find
            //a leaf here, and proceed normally, and the root is empty, so we can allocate a page there.
            if (current_level_subpage_address == Address.Zero) {
              InsertNode(subpage, lastIndex, nextIndex, Address.Zero, key, itemAddress, 0);
              break;
            }
          }
          // Remembered as the parent in case the next page has to split.
          parentSubPageAddress = subpage.Address;
        } //using
      } //for ever
    } //AddItem

    public override void RemoveKey(object key) {
      RemoveItem(key, Address.Zero);
    } //RemoveKey

    public override void RemoveItem(object key, Address itemAddress) {
      SaveState();
      Address currentAddress = firstLevelSubPageAddress;
      Address parentLevelPageAddress = Address.Zero;
      byte parentLevelNodeIndex = 0;

      for (; ; ) {
        using (IReadOnlySubPage subpage = pager.GetSubPage(currentAddress, levelSubPageSize)) {
          byte lastNodeIndex = 0;
          byte currentNodeIndex = subpage.ReadByte(0); //skip first node, indicating last is 0
          while ((currentNodeIndex & ~OverflowMatchMask) != 0) {
            int currentNodeOffset = GetOffset(currentNodeIndex);
            int cmp = subpage.CompareKey(currentNodeOffset + 1 + 6, keyComparer, key);
            if (cmp == 0) { //found it
              InternalRemoveItem(subpage, parentLevelPageAddress, parentLevelNodeIndex, lastNodeIndex, currentNodeIndex, itemAddress);
              return;
            }
            else if (cmp < 0) {
              currentAddress = subpage.ReadAddress(currentNodeOffset + 1);
              break;
            }
            lastNodeIndex = currentNodeIndex;
            currentNodeIndex = subpage.ReadByte(currentNodeOffset);
          }

          if ((currentNodeIndex & ~OverflowMatchMask) == 0)
            currentAddress = subpage.ReadAddress(2); //advance to right subpage

          //no more subpages left, nothing found...
          if (currentAddress == Address.Zero)
            break;

          parentLevelPageAddress = subpage.Address;
          parentLevelNodeIndex = currentNodeIndex;
        }
      }
    } //RemoveItem

    /// <summary>
    /// The header is saved first so a rollback can bring back the root and match addresses.
    /// </summary>
    internal override void Delete() {
      SaveState();

      DeleteLevel(firstLevelSubPageAddress);

      Address overflow_subpage_address = firstMatchSubPageAddress;
      while (overflow_subpage_address != Address.Zero) {
        using (ISubPage subpage = pager.GetWriteSubPage(overflow_subpage_address, matchSubPageSize)) {
          Address nextAddress = subpage.ReadAddress(0);
          header.FreeSubPage(subpage);
          overflow_subpage_address = nextAddress;
        }
      }
      using (ISubPage header_subpage = pager.GetWriteSubPage(headerSubPageAddress, SubPageSize.SubPage64))
        header.FreeSubPage(header_subpage);
    } //Delete

    #endregion

    #region Nested types and enumerators

    private class ItemsEnumerable : IEnumerable {
      private BTreeSecondaryIndex tree;
      private DataTable table;
      private SelectKeyCallback keyCallback;
      private SelectCallback selectCallback;
      private object state;

      public ItemsEnumerable(BTreeSecondaryIndex tree, DataTable table, SelectKeyCallback keyCallback, SelectCallback selectCallback, object state) {
        this.tree = tree;
        this.table = table;
        this.keyCallback = keyCallback;
        this.selectCallback = selectCallback;
        this.state = state;
      }

      public IEnumerator GetEnumerator() {
        return new ItemsEnumerator(this.tree, this.table, this.keyCallback, this.selectCallback, this.state);
      }
    }  //class ItemsEnumerable

    /// <summary>
    /// One stack entry per level page during a filtered walk; NodeOffset -1 means the list has not
    /// been started yet.
    /// </summary>
    private class StackFrame {
      public Address LevelAddress;
      public int NodeOffset;

      public bool ReturnNode;
      public bool ContinueLeft;
      public bool ContinueRight;

      public StackFrame(Address levelAddress, int nodeOffset) {
        this.LevelAddress = levelAddress;
        this.NodeOffset = nodeOffset;
      } //StackFrame
    } //class StackFrame

    private class ItemsEnumerator : IEnumerator {
      private BTreeSecondaryIndex tree;
      private DataTable table;
      private SelectKeyCallback keyCallback;
      private SelectCallback selectCallback;
      private object state;
      private Stack addressStack;
      private IEnumerator items;

      public ItemsEnumerator(BTreeSecondaryIndex tree, DataTable table, SelectKeyCallback keyCallback, SelectCallback selectCallback, object state) {
        this.tree = tree;
        this.table = table;
        this.keyCallback = keyCallback;
        this.selectCallback = selectCallback;
        this.state = state;
      }

      public void Reset() {
        this.addressStack = null;
      }

      public object Current {
        get { return this.items.Current; }
      }

      public bool MoveNext() {
        if (this.items != null && this.items.MoveNext()) //continue to fetch values from underlying enumerator
          return true;

        this.items = null;

        if (this.addressStack == null) {
          this.addressStack = new Stack();

          StackFrame stackFrame = new StackFrame(this.tree.firstLevelSubPageAddress, -1);
          this.tree.InternalGetItems(stackFrame, this.keyCallback, this.state);
          this.addressStack.Push(stackFrame);
        }

        while (this.addressStack.Count > 0) {
          StackFrame parent = (StackFrame)this.addressStack.Peek();
          // Each level yields left subtree, then node, then moves right, repeating until the
          // callback stops all three.
          while (parent.ContinueRight || parent.ContinueLeft || parent.ReturnNode) {
            //Continue left as long as there is a connector to the next level
            while (parent.ContinueLeft) {
              Address levelAddress;
              using (IReadOnlySubPage subHeaderPage = this.tree.pager.GetSubPage(parent.LevelAddress, this.tree.levelSubPageSize)) {
                if (parent.NodeOffset == 0)
                  levelAddress = subHeaderPage.ReadAddress(2);
                else
                  levelAddress = subHeaderPage.ReadAddress(parent.NodeOffset + 1);
              }
              StackFrame current = new StackFrame(levelAddress, -1);
              this.tree.InternalGetItems(current, this.keyCallback, this.state);
              this.addressStack.Push(current);

              parent = current;
            } //while

            //Fire the item enumerator after we have travelled left, up
            if (parent.ReturnNode) {
              this.items = new BTreeItemEnumerator(parent.LevelAddress + parent.NodeOffset, this.tree, this.table, this.selectCallback, this.state);
              parent.ReturnNode = false;
              if (this.items.MoveNext())
                return true;
            }

            //If there are still more to the right, repeat the assessment of the ContinueLeft
            if (parent.ContinueRight) {
              this.tree.InternalGetItems(parent, this.keyCallback, this.state);
              if (parent.ContinueLeft)
                continue;
            }

            //Fire the item enumerator after we have travelled right
            if (parent.ReturnNode) {
              this.items = new BTreeItemEnumerator(parent.LevelAddress + parent.NodeOffset, this.tree, this.table, this.selectCallback, this.state);
              parent.ReturnNode = false;
              if (this.items.MoveNext())
                return true;
            }
          }
          //none of these says return or continue, then go back to parent node and continue right from there.
          //BACKTRACK:
          this.addressStack.Pop();
          if (this.addressStack.Count > 0) {
            //Prevent moving left twice; only move left when decending one level down.
            parent = (StackFrame)this.addressStack.Peek();
            // After returning from a child, the parent must not go down the same left link again.
            parent.ContinueLeft = false;
          }
        } //while node on stack
        return false;
      } //MoveNext
    } //class Enumerator

    /// <summary>
    /// Yields the row addresses of one node: the inline address, or every entry of its match chain
    /// including cross-page links, optionally filtered through selectCallback. Address.Unassigned
    /// marks a walk that has not started yet.
    /// </summary>
    public class BTreeItemEnumerator : IEnumerator {
      private Address nodeAddress;
      private BTreeSecondaryIndex index;
      private SelectCallback selectCallback;
      private object state;
      private DataTable table;

      private Address currentItem;
      private Address currentAddress = Address.Unassigned;

      internal BTreeItemEnumerator(Address nodeAddress, BTreeSecondaryIndex index, DataTable table, SelectCallback selectCallback, object state) {
        this.nodeAddress = nodeAddress;
        this.index = index;
        this.table = table;
        this.selectCallback = selectCallback;
        this.state = state;
      }

      public bool MoveNext() {
        // Address.Zero as the current address means the chain has been read to the end.
        while (this.currentAddress != Address.Zero && (this.currentAddress != Address.Unassigned || this.nodeAddress != Address.Zero)) {
          if (this.currentAddress == Address.Unassigned) {
            if (this.nodeAddress == Address.Zero) {
              return false;
            }
            using (IReadOnlySubPage node_page = this.index.pager.GetSubPage(this.nodeAddress.BaseAddress(this.index.levelSubPageSize), this.index.levelSubPageSize)) {
              int nodeOffset = this.nodeAddress.OffsetInSubPage(this.index.levelSubPageSize);
              if ((node_page.ReadByte(nodeOffset) & OverflowMatchMask) == 0) {
                this.currentItem = node_page.ReadAddress(nodeOffset + this.index.matchAddressOffset);
                this.currentAddress = Address.Zero;
                if (this.selectCallback != null) {
                  DataRow row = new DataRow(this.table, new PhysicalAddress(this.currentItem), true);
                  if (this.selectCallback(row, this.state))
                    return true;
                }
                else
                  return true;
              }
              else {
                Address matchAddress = node_page.ReadAddress(nodeOffset + this.index.matchAddressOffset);
                using (IReadOnlySubPage match_subpage = this.index.pager.GetSubPage(matchAddress.BaseAddress(this.index.matchSubPageSize), this.index.matchSubPageSize)) {
                  int matchOffset = matchAddress.OffsetInSubPage(this.index.matchSubPageSize);
                  this.currentItem = match_subpage.ReadAddress(matchOffset + 2);
                  int next = match_subpage.ReadUInt16(matchOffset);
                  if (next == 0)
                    this.currentAddress = Address.Zero;
                  else
                    this.currentAddress = match_subpage.Address + next;
                  if (this.selectCallback != null) {
                    DataRow row = new DataRow(this.table, new PhysicalAddress(this.currentItem), true);
                    if (this.selectCallback(row, this.state))
                      return true;
                  }
                  else
                    return true;
                }
              }
            }
          }
          else {
            using (IReadOnlySubPage match_subpage = this.index.pager.GetSubPage(this.currentAddress.BaseAddress(this.index.matchSubPageSize), this.index.matchSubPageSize)) {
              int offset = this.currentAddress.OffsetInSubPage(this.index.matchSubPageSize);
              int next = match_subpage.ReadUInt16(offset);
              if (next == unchecked(ushort.MaxValue)) //link
              {
                Address linkAddress = match_subpage.ReadAddress(offset + 2);
                using (IReadOnlySubPage linkSubpage = this.index.pager.GetSubPage(linkAddress.BaseAddress(this.index.matchSubPageSize), this.index.matchSubPageSize)) {
                  int linkOffset = linkAddress.OffsetInSubPage(this.index.matchSubPageSize);
                  this.currentItem = linkSubpage.ReadAddress(linkOffset + 2);
                  int nextAfterLink = linkSubpage.ReadUInt16(linkOffset);
                  if (nextAfterLink == 0)
                    this.currentAddress = Address.Zero;
                  else
                    this.currentAddress = linkSubpage.Address + nextAfterLink;
                  if (this.selectCallback != null) {
                    DataRow row = new DataRow(this.table, new PhysicalAddress(this.currentItem), true);
                    if (this.selectCallback(row, this.state))
                      return true;
                  }
                  else
                    return true;
                }
              }
              else {
                this.currentItem = match_subpage.ReadAddress(offset + 2);
                if (next == 0)
                  this.currentAddress = Address.Zero;
                else
                  this.currentAddress = match_subpage.Address + next;
                if (this.selectCallback != null) {
                  DataRow row = new DataRow(this.table, new PhysicalAddress(this.currentItem), true);
                  if (this.selectCallback(row, this.state))
                    return true;
                }
                else
                  return true;
              }
            }
          }
        } //while (this.currentAddress != Address.Zero)

        return false;
      } //MoveNext

      public void Reset() {
        this.currentAddress = Address.Unassigned;
      }

      public object Current {
        get { return new PhysicalAddress(this.currentItem); }
      }
    } //class BTreeItemEnumerator

    private class BTreeResult : IEnumerable {
      private Address nodeAddress;
      private BTreeSecondaryIndex index;
      private DataTable table;
      private SelectCallback selectCallback;
      private object state;

      internal BTreeResult(Address nodeAddress, BTreeSecondaryIndex index, DataTable table, SelectCallback selectCallback, object state) {
        this.nodeAddress = nodeAddress;
        this.index = index;
        this.table = table;
        this.selectCallback = selectCallback;
        this.state = state;
      } //BTreeResult

      public IEnumerator GetEnumerator() {
        return new BTreeItemEnumerator(this.nodeAddress, this.index, this.table, this.selectCallback, this.state);
      } //GetEnumerator
    } //class BTreeResult

    /// <summary>
    /// Holds the in-memory fields as they were before the first change in a transaction. The page
    /// contents themselves are restored through the log, not by this class.
    /// </summary>
    private class TransactionState : IHistoryItem {
      private BTreeSecondaryIndex index;
      private Address firstLevelSubPageAddress;
      private Address firstMatchSubPageAddress;
      private bool splitRight;
      private AddressList matchCache;

      public TransactionState(BTreeSecondaryIndex index) {
        this.index = index;
        this.firstLevelSubPageAddress = index.firstLevelSubPageAddress;
        this.firstMatchSubPageAddress = index.firstMatchSubPageAddress;
        this.splitRight = index.splitRight;
        // A copy, so later cache changes do not alter the saved list.
        this.matchCache = new AddressList(index.matchCache);
      } //TransactionState

      public void Rollback() {
        this.index.firstLevelSubPageAddress = this.firstLevelSubPageAddress;
        this.index.firstMatchSubPageAddress = this.firstMatchSubPageAddress;
        this.index.splitRight = this.splitRight;
        this.index.matchCache = this.matchCache;
        this.index.transactionStateSaved = false;
      } //Rollback

      public void Commit() {
        this.index.transactionStateSaved = false;
      } //Commit
    } //class TransactionState
    #endregion

    /// <summary>
    /// The addresses are read from the header page so that the dump shows what is on disk.
    /// </summary>
    internal override void DumpPages(PageDumpCollection dumps, DataColumn column, Database database) {
      Address levelAddress, matchAddress;

      using (IReadOnlySubPage page = pager.GetSubPage(headerSubPageAddress, SubPageSize.SubPage64)) {
        levelAddress = page.ReadAddress(FirstLevelPageOffset);
        matchAddress = page.ReadAddress(FirstMatchPageOffset);
      }

      {
        SubPagePageDump headerPageDump = dumps.GetSubPagePage(this.headerSubPageAddress, HeaderPageSize);
        headerPageDump.Subpages.SetSubPage(this.headerSubPageAddress.Offset, new SecondaryIndexHeaderSubPageDump(this.headerSubPageAddress.Offset, column));

        DumpLevelPages(dumps, levelAddress, column);

        Address nextMatchAddress;
        for (; matchAddress != Address.Zero; matchAddress = nextMatchAddress) {
          using (IReadOnlyPage subpage = pager.GetSubPage(matchAddress, matchSubPageSize))
            nextMatchAddress = subpage.ReadAddress(0);
          headerPageDump = dumps.GetSubPagePage(matchAddress, matchSubPageSize);
          headerPageDump.Subpages.SetSubPage(matchAddress.Offset, new SecondaryIndexOverflowSubPageDump(matchAddress.Offset, column));
        }
      }
    } //DumpPages

    private void DumpLevelPages(PageDumpCollection dumps, Address levelAddress, DataColumn column) {
      if (levelAddress == Address.Zero)
        return;
      
      SubPagePageDump headerDump = dumps.GetSubPagePage(levelAddress, levelSubPageSize);
      headerDump.Subpages.SetSubPage(levelAddress.Offset, new SecondaryIndexLevelSubPageDump(levelAddress.Offset, column));

      using (IReadOnlyPage subpage = pager.GetSubPage(levelAddress, levelSubPageSize)) {
        int nextIndex = subpage.ReadByte(0);
        Address rightAddress = subpage.ReadAddress(2);
        DumpLevelPages(dumps, rightAddress, column);
        for (; nextIndex != 0; ) {
          int offset = GetOffset(nextIndex);
          Address address = subpage.ReadAddress(offset + 1);
          DumpLevelPages(dumps, address, column);
          nextIndex = subpage.ReadByte(offset) & ~OverflowMatchMask;
        }
      }

    } //DumpLevelPages
    #endregion
  }
} //namespace Gardatra.Data.LightweightDatabase
