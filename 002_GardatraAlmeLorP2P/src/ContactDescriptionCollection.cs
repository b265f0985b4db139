/*
 * Typed list of ContactDescription objects built on CollectionBase. Each member calls InnerList
 * directly, which skips CollectionBase's OnInsert, OnRemove, OnSet and OnValidate hooks. Remove,
 * IndexOf and Contains match with Equals, which ContactDescription does not override, so they find
 * only the same instance. Remove of an absent item does nothing, and IndexOf returns -1 for it.
 */
using System;
using System.Collections;

namespace Gardatra.AlmeLor.P2P
{
    public class ContactDescriptionCollection : CollectionBase
    {
        public ContactDescriptionCollection()
        {
        }

        public void Add( ContactDescription contact )
        {
            InnerList.Add( contact );
        }
        
        public void Remove( ContactDescription contact )
        {
            InnerList.Remove( contact );
        }

        public void Insert( int index, ContactDescription contact )
        {
            InnerList.Insert( index, contact );
        }
        
        public int IndexOf( ContactDescription contact )
        {
            return InnerList.IndexOf( contact );
        }

        public bool Contains( ContactDescription contact )
        {
            return InnerList.Contains( contact );
        }

        public void CopyTo( ContactDescription[] array, int index )
        {
            InnerList.CopyTo( array, index );
        }

        public ContactDescription this [ int index ]
        {
            get
            {
                return ( ContactDescription )InnerList[ index ];
            }
            set
            {
                this.InnerList[ index ] = value;
            }
        }
    }
}
