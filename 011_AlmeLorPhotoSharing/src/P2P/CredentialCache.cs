/*
 * Remembers which user id a name and password pair authenticated as, so that repeated peer
 * connects can skip remote authentication. Keys are Credential objects compared by the bytes of
 * both arrays. Every access takes the table's SyncRoot.
 */
namespace AlmeLor.PhotoSharing.P2P
{
   using System;
   using System.Collections;
   using Gardatra.Binary;

   //*******************************************************
   // CredentialCache Class

   internal sealed class CredentialCache
   {
      /// <summary>
      /// Credential keys map to boxed Guid values.
      /// </summary>
      private Hashtable credentials = new Hashtable();

      //*******************************************************
      // CacheCredential

      public void CacheCredential(Guid userId, byte[] userName, byte[] password)
      {
         lock (credentials.SyncRoot)
         {
            // Hashtable.Add throws ArgumentException if an equal name and password pair is already
            // cached. The key keeps the caller's arrays by reference.
            credentials.Add(new Credential(userName, password), userId);
         }
      }

      //*******************************************************
      // FindCredential

      public Guid FindCredential(byte[] userName, byte[] password)
      {
         object result;

         lock (credentials.SyncRoot)
         {
            // The Hashtable indexer returns null for a missing key, which becomes Guid.Empty
            // below.
            result = credentials[new Credential(userName, password)];
         }

         if (result == null)
         {
            return Guid.Empty;
         }
         return (Guid)result;
      }

      //*******************************************************
      // Credential Class

      private class Credential
      {
         private byte[] userName;
         private byte[] password;

         //*******************************************************
         // Constructor

         public Credential(byte[] userName, byte[] password)
         {
            this.userName = userName;
            this.password = password;
         }

         //*******************************************************
         // GetHashCode

         public override int GetHashCode()
         {
            // Both arrays must be non-null. Each byte is folded in by shifting left 4, XOR-ing in
            // the byte and XOR-ing in the top bits (an arithmetic shift by 28). For example, bytes
            // 0x41 and 0x42 give 0x41, then 0x410 ^ 0x42 = 0x452.
            int result = 0;

            for (int i = 0; i < userName.Length; i++)
            {
               byte c = userName[i];
               result = ((result << 4) ^ c ^ (result >> 28));
            }

            for (int i = 0; i < password.Length; i++)
            {
               byte c = password[i];
               result = ((result << 4) ^ c ^ (result >> 28));
            }
            return result;
         }

         //*******************************************************
         // Equals

         public override bool Equals(object obj)
         {
            Credential credential = obj as Credential;

            if (credential == null)
            {
               return false;
            }
            // Compares the contents of the arrays, not the references, which agrees with the
            // content-based hash.
            return BinaryUtility.BufferEquals(userName, credential.userName) &&
               BinaryUtility.BufferEquals(password, credential.password);
         }

         //*******************************************************
         // operator ==

         public static bool operator ==(Credential credential1, Credential credential2)
         {
            // The operators accept null on either side: two nulls are equal, and a null never
            // equals a non-null credential.
            if (Object.Equals(credential1, null))
            {
               return Object.Equals(credential2, null);
            }
            return (credential1.Equals(credential2));
         }

         //*******************************************************
         // operator !=

         public static bool operator !=(Credential credential1, Credential credential2)
         {
            if (Object.Equals(credential1, null))
            {
               return !Object.Equals(credential2, null);
            }
            return (!credential1.Equals(credential2));
         }
      }
   }
}
