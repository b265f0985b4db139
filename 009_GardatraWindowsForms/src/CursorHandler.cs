/*
 * Swaps a control's cursor for as long as the handler lives: the constructor applies
 * modifiedCursor and Dispose restores rollbackCursor, which by default is the cursor the control
 * had when the handler was built.
 */
using System;
using System.Drawing.Text;
using System.Windows.Forms;


namespace Gardatra.Windows.Forms
{
    public class CursorHandler : IDisposable 
    {
        Control parent;
        Cursor rollbackCursor;
        Cursor modifiedCursor;
        
        /// <summary>
        /// Reads parent.Cursor, so parent must not be null here.
        /// </summary>
        public CursorHandler(Control parent, Cursor modifiedCursor) 
            : this (parent, modifiedCursor, parent.Cursor) {}
        
        public CursorHandler(Control parent, Cursor modifiedCursor, Cursor rollbackCursor) 
        {
            this.parent         = parent;
            this.rollbackCursor = rollbackCursor;
            this.modifiedCursor = modifiedCursor;
            
            SetCursor(modifiedCursor);
        }
        
        public void Dispose() {
            Reset();
        }
        
        public void SetCursor(Cursor cursor) 
        {
            // Skips the change when the control has no handle yet or has been disposed.
            if (parent.IsHandleCreated && !parent.IsDisposed) {
                parent.Cursor = cursor;
            }
        }
        
        public void Default()
        {
            SetCursor(modifiedCursor);
        }
        
        public void Reset()
        {
            SetCursor(rollbackCursor);
        }
    }
}
