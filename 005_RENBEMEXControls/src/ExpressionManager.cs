/*
 * Groups filter expressions for a FlexGrid and, for a given cell, checks the right group's
 * expressions against values in that cell's row to collect the actions they trigger. AddExpression
 * files an expression under its own name when the name starts with "Total" and under "N/A"
 * otherwise. GenerateActions looks up "Total" plus the cell's column name first and falls back to
 * "N/A". Each expression compares its listed columns one by one, and GetExpressionResult folds the
 * per-column results with the expression's And/Or operators.
 */
using System;
using System.Collections;

namespace RENBEMEX.Controls
{

	public class ExpressionManager
	{
		/// <summary>
		/// Maps a group name to an ArrayList of Expression objects in the order they were added;
		/// each name holds one list.
		/// </summary>
		public Hashtable htExpressions;
		FlexGrid dataGrid;

		public ExpressionManager(FlexGrid dataGrid)
		{
			this.dataGrid = dataGrid;
			htExpressions = new Hashtable(10);
		}

		public void AddExpression(Expression expression)
		{
			ArrayList subExpressions;
			// Only names starting with "Total" keep their own group; any other expression is
			// renamed to "N/A" before it is filed.
			if(!expression.Name.StartsWith("Total"))
			{
				expression.Name = "N/A";
			}
			// The list is created on first use of a name, so a second expression with the same
			// name is appended rather than replacing the first.
			bool expressionExists = htExpressions.Contains(expression.Name);
			if(!expressionExists)
			{
				subExpressions = new ArrayList();
				htExpressions[expression.Name] = subExpressions;
			}
			else
			{
				subExpressions = (ArrayList) htExpressions[expression.Name];
			}
			subExpressions.Add(expression);
		}
		
		/// <summary>
		/// Returns null when the grid has no data source, otherwise a list that may be empty. The
		/// colVal argument is never read; it is overwritten with each compared cell's value.
		/// </summary>
		public ArrayList GenerateActions(int row, int col, object colVal)
		{
			ArrayList actions = null;
			string executionContextName = "";
			ArrayList subExpressions;
			Expression expr;
			bool[] values;
			ComparisionType cType;
			ExpressionType expressionType;
			int columnIndex;
			object rowValue;
			string colName;
			int index = 0;
			object val;
			long rowLong, conLong;
			bool condition;

            if (dataGrid.DataSource == null) { return null;}

			actions = new ArrayList(10);
			// With fixed rows present, row 0 yields no actions.
			if (dataGrid.Grid.Rows.Fixed > 0 && row == 0)
			{
				return actions;
			}

			// For example, a column named Amount uses group "TotalAmount" if present, else "N/A",
			// else no actions.
			executionContextName = dataGrid._flex.Cols[col].Name;
			if (htExpressions.Contains("Total" + executionContextName))
			{
				executionContextName = "Total" + executionContextName;
			}
			else if (htExpressions.Contains("N/A"))
			{
				executionContextName = "N/A";
			}
			else
			{
				return actions;
			}
			subExpressions = ((ArrayList) htExpressions[executionContextName]);
			while(index < subExpressions.Count)
			{
				expr = (Expression) subExpressions[index];
				// An expression without actions ends the whole search, returning only what earlier
				// expressions in the group already added.
				if (expr.GetActions().Count == 0)
				{
					return actions;
				}
				// One flag per compared column, all starting false.
				values = new Boolean[expr.columnValues.Length];
                for (int u = 0; u < expr.columnNames.Length; u++)
                {
					// Node rows never produce actions.
					if (dataGrid._flex.Rows[row].IsNode)
					{
						return actions;
					}
                    rowValue = expr.columnValues[u];
					colName = expr.columnNames[u];
					// A column name missing from the grid ends the search, while a negative index
					// only skips that column without evaluating the expression.
					if(dataGrid._flex.Cols[colName] == null)
					{
						return actions;
					}
					columnIndex = dataGrid._flex.Cols[colName].Index;
					if (columnIndex < 0)
					{
						continue;
					}
					val = dataGrid._flex.GetData(row, columnIndex);
					// A null cell stops evaluation for the whole row.
					if (val == null)
					{
						return actions;
					}
					colVal = val;

					cType = expr.comparisionType;
					switch(cType)
					{
						case ComparisionType.Numeric:
							// An empty cell holds no number, so it matches no numeric rule.
							if (colVal.ToString().Length == 0)
							{
								// Skipping here also skips the result check below for this column.
								continue;
							}
							// Both sides are compared as Int64; only the rule value is trimmed,
							// and one that is not an integer makes long.Parse throw.
							rowLong = Convert.ToInt64(colVal);
							conLong = long.Parse(rowValue.ToString().Trim());

                            expressionType = expr.expressionType;
                            switch (expressionType)
                            {
                                case ExpressionType.EqualTo:
                                    {
                                        condition = (rowLong == conLong);
                                        break;
                                    }
                                case ExpressionType.LessThan:
                                    {
                                        condition = (rowLong < conLong);
                                        break;
                                    }
                                case ExpressionType.LessThanAndEqualTo:
                                    {
                                        condition = (rowLong <= conLong);
                                        break;
                                    }
                                case ExpressionType.MoreThan:
                                    {
                                        condition = (rowLong > conLong);
                                        break;
                                    }
                                case ExpressionType.MoreThanAndEqualTo:
                                    {
                                        condition = (rowLong >= conLong);
                                        break;
                                    }
                                default:
                                    {
                                        condition = false;
                                        break;
                                    }
                            }
							if(condition)
							{
								values[u] = true;
							}
							break;
						case ComparisionType.AlphaNumeric:
                            expressionType = expr.expressionType;
							switch(expressionType)
							{
								case ExpressionType.EqualTo:
									// Only the rule value is trimmed, so a cell with trailing
									// spaces fails EqualTo. Like tests a prefix and Having a
									// substring, both case-sensitive.
									condition = ((colVal.ToString().Equals(rowValue.ToString().Trim())));
									break;
								case ExpressionType.Like:
									condition = (((colVal.ToString()).StartsWith(rowValue.ToString().Trim())));
									break;
                                case ExpressionType.Having:
                                    condition = (((colVal.ToString().IndexOf(rowValue.ToString().Trim())) > -1));
                                    break;
								default:
									condition = false;
									break;
							}
							if(condition)
							{
								values[u] = true;
							}
							break;
						case ComparisionType.Object:
							expressionType = expr.expressionType;
							switch(expressionType)
							{
								case ExpressionType.EqualTo:
									// Object.Equals on the raw values, so a boxed int 5 does not
									// equal a long 5 or the string "5".
									condition = (colVal.Equals(rowValue));
									break;
								default:
									condition = false;
									break;
							}
							if(condition)
							{
								values[u] = true;
							}
							break;
						default:
							break;
					}

					// This check sits inside the column loop, so it runs after each compared
					// column while later flags are still false; each pass that comes out true
					// appends the expression's actions again.
					if(GetExpressionResult(values, expr.expressions))
					{	
                        foreach (System.Collections.DictionaryEntry item in expr.GetActions())
                        {
                            Action eAction = ((Action)item.Value);
                            actions.Add(eAction);
                        }
					}
				}
				index++;
			}
            return actions;
		}

		/// <summary>
		/// Each step combines the result so far with the next one, left to right. For example,
		/// [true,false,true] with And, Or gives false and then true, so the result is true. An
		/// empty array returns true. operators needs at least exprResults.Length - 1 entries.
		/// </summary>
		public static bool GetExpressionResult(bool[] exprResults, Condition[] operators)
		{
			bool result = true;

			// A single result is returned as is, without reading operators.
			if(exprResults.Length == 1)
			{
				return exprResults[0];
			}

			int i = 1;
			if(exprResults.Length > 1)
			{
				result = exprResults[0];
			}
			while(i<exprResults.Length)
			{		
				// An operator other than And or Or leaves the result unchanged.
				if(operators[i-1] == Condition.And)
				{
					result = ((exprResults[i])?result:false);
				}
				else if(operators[i-1] == Condition.Or)
				{
					result = ((exprResults[i])?true:result);
				}
				i++;
			}
			return result;
		}
	}

}
