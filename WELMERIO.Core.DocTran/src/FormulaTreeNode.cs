using System;
using System.Collections.Generic;

namespace WELMERIO.Core.DocTran
{
	[System.Diagnostics.DebuggerNonUserCode]
	public class FormulaTreeNode
	{
		public List<String> DependsOnEdge;									//List of other FormualTreeNode this node has a dependency on
		private string _sNodeName;
		private string _sFormula;
		private string _sFieldDescription;

		/// <summary>
		/// Parses the formula at construction, so an unsupported symbol makes the constructor throw
		/// a FormatException.
		/// </summary>
		public FormulaTreeNode(string sName, string sFormula, string sDescription)
		{
			_sNodeName = sName;
			_sFormula = sFormula;
			_sFieldDescription = sDescription;
			DependsOnEdge = new List<String>();
			//Step 1: Generate variable dependency edges in the tree
			//This is a list of variables ParseSymbols() can return
			foreach(string sVariable in FormulaParser.ParseSymbols(_sFormula)) {
				// Only symbols that formulas themselves compute become edges; batch inputs such as
				// rates never create a dependency.
				if(sVariable.StartsWith("@T") || sVariable.StartsWith("@QU") || sVariable.StartsWith("@QT")) {
					DependsOnEdge.Add(sVariable);
				}
			}
		}
		

		#region Public properties
		public string Name
		{
			get {
				return _sNodeName;
			}
		}
		public string Formula
		{
			get {
				return _sFormula;
			}
		}
		public string Description
		{
			get {
				return _sFieldDescription;
			}
		}

		public override string ToString()
		{
			return string.Format("{0, 5} = {1, -30}  [{2}]", _sNodeName, _sFormula, _sFieldDescription);
		}
		#endregion
	}
}
