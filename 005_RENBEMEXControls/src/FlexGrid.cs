/*
 * A PictureBox-based grid control that exposes its own key, mouse, double-click and header-click
 * events, and holds the fields for styles, filtering, grouping, drag-and-drop and clipboard work.
 * Each of the six events stores its subscribers in its own private delegate field. Each add and
 * remove accessor swaps that field with a lock-free compare-and-swap loop, so subscriptions made
 * at the same time from several threads are not lost. The expression methods hand work to the
 * expressionManager field. Teardown runs through DisposeData: it clears handler fields, calls
 * UnloadGrid, disposes the control on its UI thread through OnLoadDataConnectionBase, and then
 * aborts any clipboard thread.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;
using RENBEMEX;



using RENBEMEX.Controls;

namespace RENBEMEX.Controls
{
    public partial class FlexGrid : System.Windows.Forms.PictureBox, System.ComponentModel.ISupportInitialize
    {


        // ---------------- REGION - EVENTS -----------------

        #region EVENTS


        #region KeyDown


        //********************************************
        //
        // KeyDown EVENT is fired when the flex grid
        // control notifies that there is a key pressed
        //
        //********************************************

        private System.Windows.Forms.KeyEventHandler keyDownHandler;


        /// <summary>
        /// This declares a new KeyDown event that hides the KeyDown event inherited from Control.
        /// Code that subscribes through a FlexGrid-typed reference therefore fills keyDownHandler,
        /// not the base event. Code that subscribes through a Control or PictureBox reference still
        /// reaches the inherited event.
        /// </summary>
        public event System.Windows.Forms.KeyEventHandler KeyDown
        {

            // The loop takes a snapshot of the field and builds the combined delegate from it.
            // CompareExchange stores that delegate only if the field still holds the snapshot.
            // Delegate.Combine returns the other argument when one side is null, so the first
            // subscriber is stored as-is.
            add
            {
                System.Windows.Forms.KeyEventHandler handlerToAdd = default(System.Windows.Forms.KeyEventHandler);
                System.Windows.Forms.KeyEventHandler existingHandler = default(System.Windows.Forms.KeyEventHandler), newHandler = default(System.Windows.Forms.KeyEventHandler);
                bool result = default(bool);
                do
                {
                    existingHandler = (System.Windows.Forms.KeyEventHandler)keyDownHandler;
                    newHandler = (System.Windows.Forms.KeyEventHandler)System.Delegate.Combine(existingHandler, value);
                    // CompareExchange always returns whatever the field held just before the call.
                    // If that equals the snapshot, the swap happened. If not, another thread
                    // changed the field in the meantime and nothing was written.
                    handlerToAdd = (System.Windows.Forms.KeyEventHandler)System.Threading.Interlocked.CompareExchange(ref keyDownHandler, newHandler, existingHandler);
                    // A true result means the race was lost and the loop retries against the fresh
                    // value. For example, thread A reads null while thread B stores h2. A's
                    // exchange then returns h2, not null, so A loops, rereads h2 and stores h2+h1,
                    // keeping both subscribers.
                    result = (existingHandler != handlerToAdd);
                } while ((result == true));
            }



            // Removal uses the same retry loop, so a concurrent add is never overwritten by a
            // stale removal.
            remove
            {
                System.Windows.Forms.KeyEventHandler handlerToRemove = default(System.Windows.Forms.KeyEventHandler);
                System.Windows.Forms.KeyEventHandler existingHandler = default(System.Windows.Forms.KeyEventHandler), newHandler = default(System.Windows.Forms.KeyEventHandler);
                bool result = default(bool);
                do
                {
                    existingHandler = (System.Windows.Forms.KeyEventHandler)keyDownHandler;
                    // Delegate.Remove drops the last occurrence of the given handler. If the
                    // handler is not subscribed, the list is returned unchanged. Removing the only
                    // subscriber yields null, which leaves the field empty again.
                    newHandler = (System.Windows.Forms.KeyEventHandler)System.Delegate.Remove(existingHandler, value);
                    handlerToRemove = (System.Windows.Forms.KeyEventHandler)System.Threading.Interlocked.CompareExchange(ref keyDownHandler, newHandler, existingHandler);
                    result = (existingHandler != handlerToRemove);
                } while ((result == true));
            }

        }
        #endregion



        #region KeyUp


        //********************************************
        //
        // KeyUp EVENT is fired when the flex grid
        // notifies us that the key is releases
        //
        //********************************************

        private System.Windows.Forms.KeyEventHandler keyUpHandler;


        /// <summary>
        /// Mirrors KeyDown, but uses keyUpHandler. It also hides the inherited KeyUp event for
        /// callers that hold a FlexGrid reference.
        /// </summary>
        public event System.Windows.Forms.KeyEventHandler KeyUp
        {
            add
            {
                System.Windows.Forms.KeyEventHandler handlerToAdd = default(System.Windows.Forms.KeyEventHandler);
                System.Windows.Forms.KeyEventHandler existingHandler = default(System.Windows.Forms.KeyEventHandler), newHandler = default(System.Windows.Forms.KeyEventHandler);
                bool result = default(bool);
                do
                {
                    // The snapshot is taken again on every pass, so a retry always combines with
                    // the latest list and never with the one that lost the race.
                    existingHandler = (System.Windows.Forms.KeyEventHandler)keyUpHandler;
                    newHandler = (System.Windows.Forms.KeyEventHandler)System.Delegate.Combine(existingHandler, value);
                    handlerToAdd = (System.Windows.Forms.KeyEventHandler)System.Threading.Interlocked.CompareExchange(ref keyUpHandler, newHandler, existingHandler);
                    result = (existingHandler != handlerToAdd);
                } while ((result == true));
            }


            remove
            {
                System.Windows.Forms.KeyEventHandler handlerToRemove = default(System.Windows.Forms.KeyEventHandler);
                System.Windows.Forms.KeyEventHandler existingHandler = default(System.Windows.Forms.KeyEventHandler), newHandler = default(System.Windows.Forms.KeyEventHandler);
                bool result = default(bool);
                do
                {
                    existingHandler = (System.Windows.Forms.KeyEventHandler)keyUpHandler;
                    // Same removal rules as KeyDown: an unknown handler leaves the list as it is,
                    // and removing the last one leaves null.
                    newHandler = (System.Windows.Forms.KeyEventHandler)System.Delegate.Remove(existingHandler, value);
                    handlerToRemove = (System.Windows.Forms.KeyEventHandler)System.Threading.Interlocked.CompareExchange(ref keyUpHandler, newHandler, existingHandler);
                    result = (existingHandler != handlerToRemove);
                } while ((result == true));
            }
        }
        #endregion



        #region MouseClick (DoubleClick)


        //********************************************
        //
        // MouseClick EVENT is fired when the flex grid
        // notifies us that the mouse button is double clicked
        //
        //********************************************


        // The doubleClickHandler member defaults to nothing
        // if no event sink connects to this delegate.
        private System.EventHandler doubleClickHandler;

        /// <summary>
        /// Starts false. In this code it is read and written only through HookUpWithDoubleClick;
        /// nothing here acts on it.
        /// </summary>
        private bool hookUpFlag = false;

        /// <summary>
        /// This is a plain pass-through to hookUpFlag with no side effects. Setting it does not
        /// subscribe or unsubscribe anything by itself.
        /// </summary>
        public bool HookUpWithDoubleClick
        {
            get { return hookUpFlag; }
            set { hookUpFlag = value; }
        }


        /// <summary>
        /// The subscription list is kept in doubleClickHandler through the same compare-and-swap
        /// loop as the other events. The event is named like a method, but it is an event and is
        /// used with += and -=.
        /// </summary>
        public event System.EventHandler OnDoubleClick
        {
            add
            {
                System.EventHandler handlerToAdd = default(System.EventHandler);
                System.EventHandler existingHandler = default(System.EventHandler), newHandler = default(System.EventHandler);
                bool result = default(bool);
                do
                {
                    existingHandler = (System.EventHandler)doubleClickHandler;
                    newHandler = (System.EventHandler)System.Delegate.Combine(existingHandler, value);
                    // The field is passed by ref, so the exchange acts on the instance field
                    // itself and not on the local copy.
                    handlerToAdd = (System.EventHandler)System.Threading.Interlocked.CompareExchange(ref doubleClickHandler, newHandler, existingHandler);
                    result = (existingHandler != handlerToAdd);
                } while ((result == true));
            }


            remove
            {
                System.EventHandler handlerToRemove = default(System.EventHandler);
                System.EventHandler existingHandler = default(System.EventHandler), newHandler = default(System.EventHandler);
                bool result = default(bool);
                do
                {
                    existingHandler = (System.EventHandler)doubleClickHandler;
                    // Removing a handler that was never added returns the existing list, so the
                    // exchange still succeeds and the loop ends after one pass.
                    newHandler = (System.EventHandler)System.Delegate.Remove(existingHandler, value);
                    handlerToRemove = (System.EventHandler)System.Threading.Interlocked.CompareExchange(ref doubleClickHandler, newHandler, existingHandler);
                    result = (existingHandler != handlerToRemove);
                } while ((result == true));
            }
        }







        #endregion


        #region MouseClick (MouseDown)


        //********************************************
        //
        // MouseClick EVENT is fired when the flex grid
        // notifies us that the mouse is down 
        //
        //********************************************

        private System.Windows.Forms.MouseEventHandler mouseDownHandler;


        /// <summary>
        /// This hides the inherited MouseDown event for FlexGrid-typed subscribers and keeps its
        /// list in mouseDownHandler.
        /// </summary>
        public event System.Windows.Forms.MouseEventHandler MouseDown
        {
            add
            {
                System.Windows.Forms.MouseEventHandler handlerToAdd = default(System.Windows.Forms.MouseEventHandler);
                System.Windows.Forms.MouseEventHandler existingHandler = default(System.Windows.Forms.MouseEventHandler), newHandler = default(System.Windows.Forms.MouseEventHandler);
                bool result = default(bool);
                do
                {
                    existingHandler = (System.Windows.Forms.MouseEventHandler)mouseDownHandler;
                    newHandler = (System.Windows.Forms.MouseEventHandler)System.Delegate.Combine(existingHandler, value);
                    // The snapshot and the combined delegate are built before the swap. If the
                    // swap fails, both are rebuilt on the next pass and nothing from the failed
                    // pass is kept.
                    handlerToAdd = (System.Windows.Forms.MouseEventHandler)System.Threading.Interlocked.CompareExchange(ref mouseDownHandler, newHandler, existingHandler);
                    result = (existingHandler != handlerToAdd);
                } while ((result == true));
            }


            remove
            {
                System.Windows.Forms.MouseEventHandler handlerToRemove = default(System.Windows.Forms.MouseEventHandler);
                System.Windows.Forms.MouseEventHandler existingHandler = default(System.Windows.Forms.MouseEventHandler), newHandler = default(System.Windows.Forms.MouseEventHandler);
                bool result = default(bool);
                do
                {
                    existingHandler = (System.Windows.Forms.MouseEventHandler)mouseDownHandler;
                    newHandler = (System.Windows.Forms.MouseEventHandler)System.Delegate.Remove(existingHandler, value);
                    handlerToRemove = (System.Windows.Forms.MouseEventHandler)System.Threading.Interlocked.CompareExchange(ref mouseDownHandler, newHandler, existingHandler);
                    result = (existingHandler != handlerToRemove);
                } while ((result == true));
            }
        }
        #endregion



        #region MouseClick (MouseUp)


        //********************************************
        //
        // MouseClick EVENT is fired when the flex grid
        // notifies us that the mouse up event
        //
        //********************************************


        private System.Windows.Forms.MouseEventHandler mouseUpHandler;


        /// <summary>
        /// This hides the inherited MouseUp event for FlexGrid-typed subscribers and keeps its list
        /// in mouseUpHandler.
        /// </summary>
        public event System.Windows.Forms.MouseEventHandler MouseUp
        {
            add
            {
                System.Windows.Forms.MouseEventHandler handlerToAdd = default(System.Windows.Forms.MouseEventHandler);
                System.Windows.Forms.MouseEventHandler existingHandler = default(System.Windows.Forms.MouseEventHandler), newHandler = default(System.Windows.Forms.MouseEventHandler);
                bool result = default(bool);
                do
                {
                    existingHandler = (System.Windows.Forms.MouseEventHandler)mouseUpHandler;
                    newHandler = (System.Windows.Forms.MouseEventHandler)System.Delegate.Combine(existingHandler, value);
                    handlerToAdd = (System.Windows.Forms.MouseEventHandler)System.Threading.Interlocked.CompareExchange(ref mouseUpHandler, newHandler, existingHandler);
                    result = (existingHandler != handlerToAdd);
                } while ((result == true));
            }


            remove
            {
                System.Windows.Forms.MouseEventHandler handlerToRemove = default(System.Windows.Forms.MouseEventHandler);
                System.Windows.Forms.MouseEventHandler existingHandler = default(System.Windows.Forms.MouseEventHandler), newHandler = default(System.Windows.Forms.MouseEventHandler);
                bool result = default(bool);
                do
                {
                    existingHandler = (System.Windows.Forms.MouseEventHandler)mouseUpHandler;
                    newHandler = (System.Windows.Forms.MouseEventHandler)System.Delegate.Remove(existingHandler, value);
                    // DisposeData later sets mouseUpHandler to null directly, outside this loop.
                    // That drops every subscriber at once.
                    handlerToRemove = (System.Windows.Forms.MouseEventHandler)System.Threading.Interlocked.CompareExchange(ref mouseUpHandler, newHandler, existingHandler);
                    result = (existingHandler != handlerToRemove);
                } while ((result == true));
            }
        }
        #endregion


        #region MouseClickHeader

        //********************************************
        //
        // MouseClickHeader EVENT is fired when the flex grid
        // control notifies us that the mouse button is clicked on
        // the header of the grid
        //
        //********************************************

        private System.Windows.Forms.MouseEventHandler mouseClickHeaderHandler;


        /// <summary>
        /// Header clicks have their own event name, so they never collide with MouseDown or MouseUp
        /// subscribers. The list lives in mouseClickHeaderHandler.
        /// </summary>
        public event System.Windows.Forms.MouseEventHandler MouseClickHeaderEvent
        {
            add
            {
                System.Windows.Forms.MouseEventHandler handlerToAdd = default(System.Windows.Forms.MouseEventHandler);
                System.Windows.Forms.MouseEventHandler existingHandler = default(System.Windows.Forms.MouseEventHandler), newHandler = default(System.Windows.Forms.MouseEventHandler);
                bool result = default(bool);
                do
                {
                    existingHandler = (System.Windows.Forms.MouseEventHandler)mouseClickHeaderHandler;
                    newHandler = (System.Windows.Forms.MouseEventHandler)System.Delegate.Combine(existingHandler, value);
                    handlerToAdd = (System.Windows.Forms.MouseEventHandler)System.Threading.Interlocked.CompareExchange(ref mouseClickHeaderHandler, newHandler, existingHandler);
                    result = (existingHandler != handlerToAdd);
                } while ((result == true));
            }


            remove
            {
                System.Windows.Forms.MouseEventHandler handlerToRemove = default(System.Windows.Forms.MouseEventHandler);
                System.Windows.Forms.MouseEventHandler existingHandler = default(System.Windows.Forms.MouseEventHandler), newHandler = default(System.Windows.Forms.MouseEventHandler);
                bool result = default(bool);
                do
                {
                    existingHandler = (System.Windows.Forms.MouseEventHandler)mouseClickHeaderHandler;
                    newHandler = (System.Windows.Forms.MouseEventHandler)System.Delegate.Remove(existingHandler, value);
                    // The same retry rule applies: the loop repeats until the field held exactly
                    // the snapshot that the new list was built from.
                    handlerToRemove = (System.Windows.Forms.MouseEventHandler)System.Threading.Interlocked.CompareExchange(ref mouseClickHeaderHandler, newHandler, existingHandler);
                    result = (existingHandler != handlerToRemove);
                } while ((result == true));
            }


        }



        #endregion

        #endregion



        #region Variable region

        private const int CellPadding = 8;
        private const int CloseState = 15;
        private const int DefaultSpacing = 8;

        /// <summary>
        /// These are public fields, not properties, so other code can replace them without any
        /// notice reaching this control.
        /// </summary>
        public MyDefaultTableStyle[] TableStyles;
        public MyDefaultTableStyle DefaultTableStyle;
        /// <summary>
        /// UnloadGrid and DisposeData both set this to null. Any code that reads it after teardown
        /// must check for null first.
        /// </summary>
        public GridBox _flex;
        private ArrayList groupList;
        private FieldDragger fieldDragger;

        #region VARIABLES

        private C1.Win.C1FlexGrid.CellStyle cellStyle2;
        private C1.Win.C1FlexGrid.CellStyle cellStyle;

        private bool columnLocked;
        private bool dragActive;
        private bool groupsCollapsed;
        private bool internalFlag;
        private int dropColumnIndex;
        private bool fja5rYiHX;
        private bool J7Ko6BHAR;
        private C1.Win.C1FlexGrid.CellStyle i78Dbc3Bt, Usxsb9sQP;

        private Rectangle currentRect;
        private Rectangle lastDropRectangle;



        #region REGION - GDI Objects


        // Brushes:
        private SolidBrush selectionBrush, backBrush, filterBrush, groupBrush;


        // Strings formatting:
        private static StringFormat cellStringFormat;


        /// <summary>
        /// Because these are static, every FlexGrid instance in the process shares the same three
        /// bitmaps.
        /// </summary>
        private static Bitmap backgroundImage;
        private static Bitmap descendingIcon;
        private static Bitmap ascendingIcon;



        #endregion



        private bool allowNewRows;

        /// <summary>
        /// This public flag starts false. Outside code may set it directly.
        /// </summary>
        public bool _flagFilter = false;
        private ExpressionManager expressionManager;

        private bool isDirty;

        private int mouseDownRow;
        private int mouseDownCol;
        private bool autoSortAllowed;
        private bool allowReorder;
        private bool isFiltering;
        private StringFormat headerFormat;
        private Graphics graphics;
        private int frozenColumns;
        private string currentFilter;
        private bool hideLines;
        private string lastEditText;
        /// <summary>
        /// This field is separate from the six event fields above. DisposeData does not touch it.
        /// </summary>
        private System.EventHandler dataChangedHandler;

        public CurrentCellClass CurrentCell;

        private DataRow currentRow;
        private bool allowDragDrop;
        private System.Text.StringBuilder clipboardText;
        /// <summary>
        /// DisposeData aborts this thread and clears the field. The field is then null, so a second
        /// call skips that step.
        /// </summary>
        private Thread clipboardThread;
        private DataTable dataTable;
        private ArrayList changeSnapshot;
        private ArrayList ignoredRows;
        private ArrayList hiddenColumns;
        private ArrayList allTimeHidden;

        /// <summary>
        /// The expression methods below work on expressionManager.htExpressions, not on this public
        /// table.
        /// </summary>
        public Hashtable htExpressions;
        private string columnNameFilter;
        public bool MandatoryColumnsFeatureOn;
        private FlexGridColumn[] columns;
        public ColumnProfile _comProfile;
        private ColumnStyles columnStyles;
        #endregion

        #endregion






        /// <summary>
        /// The getter returns the list itself, not a copy, so callers share it. After UnloadGrid
        /// runs, the getter returns null.
        /// </summary>
        public ArrayList Groups
        {
            get { return groupList; }
            set { groupList = value; }
        }

        /// <summary>
        /// The property is read-only. The dragger is set inside the class, never through this
        /// property.
        /// </summary>
        public FieldDragger Dragger
        {
            get { return fieldDragger; }
        }


        /// <summary>
        /// Reading or writing this property changes the allowNewRows field and nothing else.
        /// </summary>
        public bool ValidateEdit
        {
            get { return allowNewRows; }
            set { allowNewRows = value; }
        }



        /// <summary>
        /// expressionManager must be set before this runs. If it is null, this throws
        /// NullReferenceException.
        /// </summary>
        public void ClearExpressions()
        {
            expressionManager.htExpressions.Clear();
        }




        /// <summary>
        /// Storage is left to the manager. UpdateExpression, by contrast, writes the manager's
        /// table directly.
        /// </summary>
        public void AddExpression(Expression expression)
        {
            expressionManager.AddExpression(expression);
        }


        //********************************************
        //
        // UpdateExpression() method is used to update pre-defined
        // expression in the hashtable.
        //
        //********************************************


        public void UpdateExpression(string ExpressionName, Expression expression)
        {
            // The Hashtable indexer adds the entry if the name is missing and replaces it if
            // present, so this never fails on an unknown name. A null name throws
            // ArgumentNullException. The manager keeps a list of rules per name; this rule
            // replaces the list held under that name.
            expressionManager.htExpressions[ExpressionName] = new ArrayList { expression };
        }

        /// <summary>
        /// This clears the group list before dropping it, so any caller still holding that list
        /// through Groups sees it empty. Each field is nulled after it is handled, so calling the
        /// method again does nothing.
        /// </summary>
        public void UnloadGrid()
        {
            if ((this != null))
            {
                if ((groupList != null))
                {
                    groupList.Clear();
                    groupList = null;
                }

                if ((_flex != null))
                {
                    _flex = null;
                }

                if ((_comProfile != null))
                {
                    // The profile is disposed before the reference is cleared. Reversing the order
                    // would leave nothing to dispose.
                    DisposeResource(_comProfile);
                    _comProfile = null;
                }
            }
        }




        /// <summary>
        /// When this is called from a thread other than the UI thread, Invoke re-runs the method on
        /// the control's owning thread with the same arguments and blocks until it finishes. The
        /// else branch then disposes the control on that thread.
        /// </summary>
        private void OnLoadDataConnectionBase(object sender, System.EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new System.EventHandler(OnLoadDataConnectionBase), new object[] { sender, e });
            }
            else
            {
                try
                {
                    // Any exception thrown while disposing is swallowed here. Teardown therefore
                    // carries on even when disposal fails.
                    DisposeResource(this);
                }
                catch (Exception E)
                {
                }
            }
        }

        /// <summary>
        /// Reading or writing this property changes the isDirty field and nothing else.
        /// </summary>
        public bool SelectOnEnter
        {
            get
            {
                return isDirty;
            }
            set
            {
                isDirty = value;
            }
        }

        /// <summary>
        /// Order matters here. The key and mouse handler fields are cleared first, then the grid
        /// state is unloaded, then the control is disposed, and the clipboard thread is stopped
        /// last.
        /// </summary>
        public void DisposeData()
        {
            keyDownHandler = null;
            keyUpHandler = null;

            if (this != null)
            {
                _flex = null;
            }

            mouseDownHandler = null;
            mouseUpHandler = null;
            mouseClickHeaderHandler = null;

            // UnloadGrid also sets _flex to null, so the earlier assignment and this call both
            // leave it null.
            UnloadGrid();
            // Null arguments are fine here. The method only passes them through to Invoke and
            // never reads them.
            OnLoadDataConnectionBase(null, null);

            if (clipboardThread != null)
            {
                // After the thread is aborted the field is set to null, so later calls skip this
                // block.
                clipboardThread.Abort();
                clipboardThread = null;
            }
        }
    }
}
