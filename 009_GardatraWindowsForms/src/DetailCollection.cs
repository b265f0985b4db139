/*
 * Holds the details shown by a TasksHeaderControl and invalidates that control after each add,
 * remove or clear, so it repaints with the new list.
 */
using System.Collections;

namespace Gardatra.Windows.Forms
{
    /// <summary>
    /// A collection that holds detail.
    /// </summary>
    public class DetailCollection : System.Collections.CollectionBase
    {
        TasksHeaderControl parent;

        internal DetailCollection (TasksHeaderControl parent)
        {
            this.parent = parent;
        }

        public IDetail this[int index]
        {
            get{
                return(IDetail) InnerList[index];
            }
        }
        
        public void Add (string name, string value)
        {
            Add (new StringDetail(name, value));
        }

        public void Add (IDetail item)
        {
            InnerList.Add (item);
            parent.Invalidate ();
        }

        /// <summary>
        /// Removes only the first detail whose Name equals name; a name that matches nothing
        /// changes nothing and triggers no repaint.
        /// </summary>
        public void Remove (string name)
        {
            IDetail found = null;

            foreach (IDetail item in this)
            {
                if (item.Name == name)
                {
                    found = item;
                    break;
                }
            }

            if (found != null)
                Remove (found);
        }

        public void Remove (IDetail item)
        {
            InnerList.Remove (item);
            parent.Invalidate ();
        }

        /// <summary>
        /// Clear runs through CollectionBase, so the repaint is hooked here rather than in an
        /// override of Clear.
        /// </summary>
        protected override void OnClearComplete ()
        {
            base.OnClearComplete ();
            parent.Invalidate ();
        }
    }
}
