/*
 * Describes one form field for DataGridViewFormInput: label text and tag, data type, default
 * value, maximum input length, decimal places and the choices for a list field. Setters normalise
 * input: list choices come from splitting a '#'-separated string, and length and decimal places
 * are capped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace WELMERIO.Controls.Extended
{
	[DebuggerNonUserCode]
	public class FormFieldTemplate
	{
		public enum FieldDataType
		{Text = 1, Number = 2, Date = 3, List = 4}

		private string sFieldLabelText;
		private object objFieldLabelTag;
		private FieldDataType enmFieldDataType = FieldDataType.Text;
		private string sFieldDefaultValue ="";
		private uint iFieldDataLength;
		private uint iFieldDataDecimalPlace;
		private string sFieldHashSpeListValues = "";
		/// <summary>
		/// Starts as a one-element array holding null until the list string is set.
		/// </summary>
		private string[] saListValues = new string[1];
		#region Constructors
		public FormFieldTemplate()
		{
			this.sFieldLabelText = "";
			this.objFieldLabelTag = null;
			this.iFieldDataLength = 0;
		}
		/// <summary>
		/// Creates a Text field with the given label and input length.
		/// </summary>
		public FormFieldTemplate( string sFieldLabelText, uint iDataFieldLength)
		{
			this.sFieldLabelText = sFieldLabelText;
			this.objFieldLabelTag = null;
			this.iFieldDataLength = iDataFieldLength;
		}
		public FormFieldTemplate( string sFieldLabelText, uint iDataFieldLength, object objFieldLabelTagObject)
		{
			this.sFieldLabelText = sFieldLabelText;
			this.objFieldLabelTag = objFieldLabelTagObject;
			this.iFieldDataLength = iDataFieldLength;
		}
		#endregion Constructors


		#region Properties
		public string FieldLabelText
		{get {return this.sFieldLabelText;}
			set {this.sFieldLabelText = value;}}
		public object FieldLabelTagObject
		{get {return this.objFieldLabelTag;}
			set {this.objFieldLabelTag = value;}}
		public FieldDataType DataType
		{get {return this.enmFieldDataType;}
			set {this.enmFieldDataType = value;}}
		public string FieldDataDefaultValue
		{get {return this.sFieldDefaultValue;}
			set {this.sFieldDefaultValue = value;}}
		public string FieldHashSeparatedListValues
		{get {return this.sFieldHashSpeListValues;}
			set {this.sFieldHashSpeListValues = value;
			// Example: "a##b#" splits into {"a", "b"}; a null value throws inside Split and is
			// caught, which keeps the previous array.
			try{this.saListValues = this.sFieldHashSpeListValues.Split(
					new char[]{'#'}, StringSplitOptions.RemoveEmptyEntries);}
			catch {}}}
		public string[] FieldListValues {get{return this.saListValues;}}
		public uint FieldDataLength
		{get {return this.iFieldDataLength;}
			// Capped at ushort.MaxValue / 2 = 32767; the constructors assign the field directly
			// and bypass this cap.
			set {this.iFieldDataLength = value > ushort.MaxValue/2 ? (uint)(ushort.MaxValue/2) : value;}}
		public uint FieldDataDecimalPlace
		{get {return this.iFieldDataDecimalPlace;}
			// Capped at 5, which limits the number format to at most "0.00000".
			set {this.iFieldDataDecimalPlace = value > 5 ? (uint)5 : value;}}
		#endregion Properties
	}
}
