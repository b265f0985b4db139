/*
 * Holds the menu items shown as tasks by a TasksHeaderControl and tells that control to refresh
 * after every Add, Remove or Clear.
 */
using System.Collections;
using System.Windows.Forms;

namespace Gardatra.Windows.Forms
{
    public class TaskCollection : CollectionBase
    {
        #region Instance fields
		
        private TasksHeaderControl parent;

        #endregion

        #region Instance constructors

        internal TaskCollection(TasksHeaderControl parent)
        {
            this.parent = parent;
        }

        #endregion

        #region Instance properties

        public System.Windows.Forms.MenuItem this[int index]
        {
            get { return (System.Windows.Forms.MenuItem)InnerList[index]; }
        }

        #endregion
        
        #region Instance operations
        
        public void Add(System.Windows.Forms.MenuItem item)
        {
			// Going through InnerList skips CollectionBase's insert and remove hooks, so the
			// refresh is called explicitly here.
			InnerList.Add(item);
			parent.UpdateTasks();
        }

		public void Remove(System.Windows.Forms.MenuItem item)
        {
            // The refresh still runs when no matching item is found to remove.
            InnerList.Remove(item);
			parent.UpdateTasks();
        }
		
		protected override void OnClearComplete()
		{
			base.OnClearComplete ();
			parent.UpdateTasks();
		}

		#endregion
	}
}
