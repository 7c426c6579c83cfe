using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

namespace WELMERIO.Core.DocTran
{
	/// <summary>
	/// Parses formula variables, orders formulas by dependency and evaluates them for a batch row.
	/// All methods are static and share one read-only symbol list.
	/// </summary>
	public static class FormulaParser
	{
		/// <summary>
		/// Every symbol is exactly three characters, an @ plus two; ParseSymbols reads tokens at
		/// that fixed width, so a new symbol of another length would not parse.
		/// </summary>
		private static List<string> _lstVarSymbols = new List<string>(new string[]{"@QU", "@QT", "@QA", "@CF", "@UF", "@RP", "@RS", "@RM", "@M1", "@M2", "@M3", "@T1", "@T2", "@T3", "@T4", "@T5"});

		/// <summary>
		///		Returns a list of variable symbols, within the string expression, sFormula
		/// </summary>
		/// <param name="sFormula"></param>
		/// <returns></returns>
		[System.Diagnostics.DebuggerNonUserCode]
		public static List<string> ParseSymbols(string sFormula)
		{
			List<string> lstSymbols = new List<string>();
			if(string.IsNullOrEmpty(sFormula)) {
				return lstSymbols;
			}
			//Step 1: Tokenize the whole formula as a character array;
			char[] aszTokens = sFormula.ToCharArray();
			int iTotalChars = aszTokens.Length;
			//Step 2: Match all tokens/symbols in the formula
			StringBuilder sbToken = new StringBuilder();
			// Each @ starts a three-character token; any other character is skipped, so operators,
			// numbers and spaces never reach the symbol check.
			for(int i = 0; i < iTotalChars; i++) {					//Pick all @ symbols, and look for 3 next chars
				if(aszTokens[i] == '@') {
					// A symbol needs the @ and two more characters; "2*@Q" throws here instead of
					// reading past the array end.
					if(i + 2 >= iTotalChars) {
						throw new FormatException("Invalid use of @ symbol at position " + i.ToString());
					}
					sbToken.Length = 0;
					sbToken.AppendFormat("{0}{1}{2}", aszTokens[i], aszTokens[i+1], aszTokens[i+2]);
					string sSymbol = sbToken.ToString();
					if(!_lstVarSymbols.Contains(sSymbol)) {
						throw new FormatException("Variable symbol " + sSymbol + " at position " + i.ToString() + " is not supported");
					}
					// A digit right after a symbol is rejected, so "@T12" throws instead of being
					// read as "@T1" followed by 2.
					if(i + 3 < iTotalChars) {												//Check that the condition below should NOT match
						int iNextChar = aszTokens[i+3];										//NextChar = 0,1,2,3...
						if(iNextChar >= 48 && iNextChar <= 57) {
							throw new FormatException("Variable symbol " + sSymbol + aszTokens[i+3] + " at position " + i.ToString() + " is not supported");
						}
					}
					// Each symbol is listed once even when it repeats, so "@QU*@QU" gives a single
					// dependency.
					if(!lstSymbols.Contains(sSymbol)) {
						lstSymbols.Add(sSymbol);
					}
					// Skips the two characters just consumed; the loop's own increment moves past
					// the third.
					i += 2;
				}
			}
			return lstSymbols;
		}

		/// <summary>
		/// Orders nodes so that each comes after the nodes it depends on, in the style of a
		/// topological sort. This empties each node's DependsOnEdge list, so the nodes cannot be
		/// sorted a second time without being rebuilt.
		/// </summary>
		public static List<FormulaTreeNode> GetNodeFormulaEvaluationSequence(List<FormulaTreeNode> lstTree)
		{
			List<FormulaTreeNode> lstEvaluationOrder = new List<FormulaTreeNode>();
			List<FormulaTreeNode> lstZeroEdgeNodes = new List<FormulaTreeNode>();
			//Step 1: Identify all nodes with zero edges and place them into the lstZeroEdgeNodes list
			foreach(FormulaTreeNode node in lstTree) {
				// Only dependencies recorded in DependsOnEdge count here. A node whose formula
				// names no @T, @QU or @QT symbol is ready at once.
				if(node.DependsOnEdge.Count == 0) {
					lstZeroEdgeNodes.Add(node);
				}
			}
			//Step 2: Perform sequential evaluation of nodes
			while(lstZeroEdgeNodes.Count > 0) {
				// The ready list is used as a stack, so of the nodes ready at once, the one added
				// last is evaluated first.
				FormulaTreeNode oCurZeroEdgeNode = lstZeroEdgeNodes[lstZeroEdgeNodes.Count - 1];		//Get a node from this zerop edges node
				lstZeroEdgeNodes.Remove(lstZeroEdgeNodes[lstZeroEdgeNodes.Count - 1]);						//Remove it from list
				lstEvaluationOrder.Add(oCurZeroEdgeNode);												//Add it to the evaluation order
				//Remove zero-edge node from every other node.
				//Check if we end up with other zero-edge nodes. if yes, then put them on the list for further evaluation
				foreach(FormulaTreeNode destNode in lstTree) {
					if(destNode.DependsOnEdge.Contains(oCurZeroEdgeNode.Name)) {							//If this node has a link from oCurZeroEdgeNode (ie, a destNode which has a dependency on the zero-node oCurZeroEdgeNode)
						destNode.DependsOnEdge.Remove(oCurZeroEdgeNode.Name);									//Remove zero edge node dependency on
						// A node is queued only at the moment its last dependency is removed. It
						// therefore enters the order once, even when several nodes feed it.
						if(destNode.DependsOnEdge.Count == 0) {												//Found another zero edge node
							lstZeroEdgeNodes.Add(destNode);													//Add to list, for further evaluation
						}
					}
				}
			}
			//Step 3: If the cirrcular depenency check for unevaluates nodes, or raise error
			foreach(FormulaTreeNode node in lstTree) {
				// Any edge still present means that node never became ready, either through a
				// cycle or through a dependency on a name that no node in lstTree has.
				if(node.DependsOnEdge.Count > 0) {						//If there is a left over node, which could not be visited
					StringBuilder sbError = new StringBuilder("Circular reference found in formula expressions\r\n\r\n");
					sbError.AppendLine("Source: ");
					sbError.AppendFormat("Field: {0}\r\nFormula: {1}\r\nVariable: {2}\r\n\r\n", node.Description, node.Formula, node.Name);
					sbError.AppendLine("Destination: ");
					//Spot the node in the dependency list of the zero edge node
					string sDestUnevalNode = node.DependsOnEdge[0].ToString();
					foreach(FormulaTreeNode uz in lstTree) {
						if(uz.Name == sDestUnevalNode) {
							sbError.AppendFormat("Field: {0}\r\nFormula: {1}\r\nVariable: {2}\r\n", uz.Description, uz.Formula, uz.Name);
						}
					}
					if(node.DependsOnEdge.Count > 1) {
						sbError.AppendFormat("+{0} more", node.DependsOnEdge.Count - 1);
					}
					throw new Exception(sbError.ToString());			//Throw error
				}
			}
			return lstEvaluationOrder;
		}

		/// <summary>
		///		Executes the formula for all nodes about a batck row, and the updates the result of evaluation on
		///	the batchRow object
		/// </summary>
		/// <param name="lstFormulaNodes"></param>
		/// <param name="batchRow"></param>
		public static Dictionary<string, double> ExecuteFormula(IList<FormulaTreeNode> lstFormulaNodes, WELMERIO.Data.Structure.BatchRow batchRow)
		{
			// Every supported symbol is given a value before any formula runs, so a formula can
			// only read symbols that appear in this table.
			Dictionary<string, double> dictVarToValue = new Dictionary<string, double>();
			//Step 1: Mapp batch data
			dictVarToValue.Add("@QU", batchRow.TranQuantityTotal);
			dictVarToValue.Add("@QT", batchRow.ThirdQuantity);
			dictVarToValue.Add("@QA", batchRow.AdjQuantity);
			dictVarToValue.Add("@CF", batchRow.ProductUnitConversionFactor);
			dictVarToValue.Add("@UF", batchRow.TransactiontUnitConversionFactor);
			dictVarToValue.Add("@RP", batchRow.PurchaseRate);
			dictVarToValue.Add("@RS", batchRow.SaleRate);
			dictVarToValue.Add("@RM", batchRow.MRP);
			//Step 2: Map master fields
			dictVarToValue.Add("@M1", 0.0);
			dictVarToValue.Add("@M2", 0.0);
			dictVarToValue.Add("@M3", 0.0);
			// The extra master and transaction values are optional. Missing slots keep 0.0 and
			// extra entries are ignored; two master numbers fill @M1 and @M2 only.
			for(int i = 0; (i < 3) && (i < batchRow.AdditionalMasterNums.Length); i ++) {
				dictVarToValue["@M" + (i + 1).ToString()] = batchRow.AdditionalMasterNums[i];
			}
			//Step 3: Map transaction fields
			dictVarToValue.Add("@T1", 0.0);
			dictVarToValue.Add("@T2", 0.0);
			dictVarToValue.Add("@T3", 0.0);
			dictVarToValue.Add("@T4", 0.0);
			dictVarToValue.Add("@T5", 0.0);
			for(int i = 0; (i < 5) && (i < batchRow.AdditionalTranNums.Length); i ++) {
				dictVarToValue["@T" + (i + 1).ToString()] = batchRow.AdditionalTranNums[i];
			}
			//Step 4: Execute formula
			if(lstFormulaNodes.Count == 0) {					//If no formuls are to be proceesed, return the table at this stage
				return dictVarToValue;
			}
			WELMERIO.JsEvaluator.Evaluator oEvaluator = new WELMERIO.JsEvaluator.Evaluator();
			foreach(FormulaTreeNode node in lstFormulaNodes) {
				//Step 4: Excute the acutal formula by performing substitutions in the existing expression
				string sExpr = node.Formula.Trim();
				if(sExpr.Length == 0) {				//If expression is not available for this field, then next
					continue;
				}
				// Nodes whose name is not a known symbol are skipped rather than evaluated.
				if(!dictVarToValue.ContainsKey(node.Name)) {
					continue;
				}
				// Only quantity and transaction fields take a formula result. Any other field
				// keeps the batch value even when it has a formula.
				if(node.Name.StartsWith("@QU") || node.Name.StartsWith("@QT") || node.Name.StartsWith("@T"))			//Only these fields are to deteremined from formula. All other fields
				//are to be directly copied from the batch
				{
					// Substitution is plain text replacement using the current values, so a node
					// must come after its dependencies for their results to be used; run the list
					// through GetNodeFormulaEvaluationSequence first. Values are written in
					// parentheses with the invariant culture, so the evaluator always sees a
					// dot as the decimal separator.
					foreach(string sField in dictVarToValue.Keys) {
						sExpr = sExpr.Replace(sField, "(" + dictVarToValue[sField].ToString(CultureInfo.InvariantCulture) + ")");
					}
					double dEval = GetEvaluatedResult(oEvaluator, sExpr);
					// The result is written back at once, so later formulas in the same pass see
					// it.
					dictVarToValue[node.Name] = dEval;
				}
			}
			return dictVarToValue;
		}

		/// <summary>
		/// Evaluation errors and results that are not numeric both give 0.0; no exception reaches
		/// the caller.
		/// </summary>
		private static double GetEvaluatedResult(WELMERIO.JsEvaluator.Evaluator evaluator, string sExpr)
		{
			double dEvaluatedValue = 0.0;
			try 
			{
				string sEvaluatedResult = evaluator.Eval(sExpr);
				// The evaluator writes numbers with a dot, so the text is read with the invariant
				// culture.
				double dResult;
				if(double.TryParse(sEvaluatedResult, NumberStyles.Float, CultureInfo.InvariantCulture, out dResult) && !double.IsInfinity(dResult) && !double.IsNaN(dResult)) {
					// The result is rounded to 5 decimals, for example 1.234567 becomes 1.23457.
					dEvaluatedValue = Math.Round(dResult, 5);
				}
				else {
					dEvaluatedValue = 0.0;
				}
			}
			catch
			{
			}
			return dEvaluatedValue;
		}
	}
}
