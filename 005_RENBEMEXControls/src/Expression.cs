/*
 * Expression describes one comparison: its comparison and expression types, parallel arrays of
 * column names and values, and nested Condition entries. It also owns a table of Action styles
 * looked up by name. Callers build an Expression, register styles through AddAction or
 * UpdateAction, and later fetch them by name.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace RENBEMEX.Controls
{
  public class Expression
    {
        public String Name;
        public ComparisionType comparisionType;
        public ExpressionType expressionType;
        public String[] columnNames;
        public Object[] columnValues;
        /// <summary>
        /// The 10 is only a starting capacity; the table grows as more actions are added.
        /// </summary>
        private Hashtable Actions = new Hashtable(10);
        public Condition[] expressions;


        public Hashtable GetActions()
        {
            // This returns the live table, not a copy, so changes a caller makes to it change this
            // expression's actions.
            return Actions;
        }

        public Action GetAction(String Name)
        {
            // An unknown name gives null, because the Hashtable indexer returns null for a missing
            // key.
            return (Action)Actions[Name];
        }

        public void AddAction(Action action)
        {
            // An existing entry with the same actionName is replaced, not added twice. A null
            // actionName makes the Hashtable throw ArgumentNullException.
            Actions[action.actionName] = action;
        }

        public void UpdateAction(String ActionName, Action action)
        {
            // The key comes from ActionName, not action.actionName, so the entry can be stored
            // under a name that differs from the one the action carries.
            Actions[ActionName] = action;
        }


    public Expression(String name, ComparisionType comparisionType, ExpressionType expressionType, String[] columnNames, Object[] columnValues, Condition[] expressions)
        {
            this.Name = "Expression";
            this.comparisionType = comparisionType;
            this.expressionType = expressionType;
            this.columnNames = columnNames;
            this.columnValues = columnValues;
            this.expressions = expressions;
        }

        /// <summary>
        /// Name is built from columnName; for example, "Amount" gives "Expression - Amount".
        /// </summary>
        public Expression(String name, ComparisionType comparisionType, ExpressionType expressionType, String[] columnNames, Object[] columnValues, Condition[] expressions, String columnName)
        {
            this.Name = "Expression - " + columnName;
            this.comparisionType = comparisionType;
            this.expressionType = expressionType;
            this.columnNames = columnNames;
            this.columnValues = columnValues;
            this.expressions = expressions;
        }
    }
}
