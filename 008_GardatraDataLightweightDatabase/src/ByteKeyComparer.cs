/*
 * Writes, reads and hashes single-byte keys through raw pointers, and tells the base KeyComparer
 * that the key size is one byte. The hash is the byte value itself, from 0 to 255.
 */
namespace Gardatra.Data.LightweightDatabase {
	using System;
	
	internal unsafe class ByteKeyComparer : KeyComparer {
		public ByteKeyComparer() : base(sizeof(byte), 0) {
		}
		
		unsafe public override void Write(object x, IntPtr destination) {
			*(byte*)destination = (byte)x;
		}
		
		unsafe public override object Read(IntPtr source) {
			return *(byte*)source;
		}
		
		public override int GetKeyHashCode(object x) {
			return (byte)x;
		}
		
		unsafe public override int GetKeyHashCode(IntPtr x) {
			return *(byte*)x;
		}
	}
}
