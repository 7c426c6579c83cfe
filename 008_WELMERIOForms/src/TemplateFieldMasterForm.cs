using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    /// <summary>
    /// The fields of a product template (TempleteField): label, data type, length, decimal places,
    /// default value and the '#'-separated values of a list field. A removed field takes its
    /// product values (ItemsTempleteData) with it.
    /// </summary>
    public class TemplateFieldMasterForm : FormExtended
    {
        private ComboBox cmbTemplate;
        private DataGridView dgvFields;
        private DataTable _dtFields;

        public TemplateFieldMasterForm()
        {
            this.Text = "Template Field Master";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(700, 400);
            cmbTemplate = new ComboBox() { Location = new Point(80, 10), Width = 300, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "vTempleteName", ValueMember = "iTempleteID" };
            dgvFields = new DataGridView() { Location = new Point(10, 40), Size = new Size(680, 318), AutoGenerateColumns = false,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            Button cmdSave = new Button() { Text = "&Save", Location = new Point(534, 368), Width = 75, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Button cmdClose = new Button() { Text = "&Close", Location = new Point(615, 368), Width = 75, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            cmdSave.Click += new EventHandler(cmdSave_Click);
            cmdClose.Click += delegate { this.Close(); };
            cmbTemplate.SelectedIndexChanged += delegate { LoadFields(); };
            this.Controls.AddRange(new Control[] { new Label() { Text = "Template", Location = new Point(10, 13), AutoSize = true }, cmbTemplate, dgvFields, cmdSave, cmdClose });
            this.Load += new EventHandler(Form_Load);
        }

        private DataGridViewColumn AddColumn(DataGridViewColumn col, string sProperty, string sHeader)
        {
            col.DataPropertyName = sProperty;
            col.HeaderText = sHeader;
            dgvFields.Columns.Add(col);
            return col;
        }

        private void Form_Load(object sender, EventArgs e)
        {
            DBH dbh = null;
            try
            {
                dbh = new DBH(this.Text, true);
                AddColumn(new DataGridViewTextBoxColumn() { MaxInputLength = 255 }, "vFieldLableText", "Label");
                AddColumn(new DataGridViewComboBoxColumn() { DataSource = dbh.GetInitedDataTableObject("SELECT iDataTypeID, vDataTypeName FROM TempleteDataType ORDER BY iDataTypeID", true),
                    DisplayMember = "vDataTypeName", ValueMember = "iDataTypeID" }, "iDataTypeID", "Type");
                AddColumn(new DataGridViewTextBoxColumn(), "iFieldDataLength", "Length");
                AddColumn(new DataGridViewTextBoxColumn(), "iFieldDataDecimalPlace", "Decimal Places");
                AddColumn(new DataGridViewTextBoxColumn() { MaxInputLength = 255 }, "vFieldDefaultValue", "Default Value");
                AddColumn(new DataGridViewTextBoxColumn() { MaxInputLength = 255 }, "vListValues", "List Values (a#b#c)");
                cmbTemplate.DataSource = dbh.GetInitedDataTableObject("SELECT iTempleteID, vTempleteName FROM TempleteMap ORDER BY vTempleteName", true);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
            finally
            {
                if (dbh != null) dbh.Dispose();
            }
        }

        private void LoadFields()
        {
            if (cmbTemplate.SelectedValue == null || cmbTemplate.SelectedValue is DataRowView) return;
            DBH dbh = null;
            try
            {
                dbh = new DBH(this.Text, true);
                SqlCommand cmd = new SqlCommand("SELECT iFieldID, vFieldLableText, iDataTypeID, iFieldDataLength, iFieldDataDecimalPlace, vFieldDefaultValue, vListValues "
                    + "FROM TempleteField WHERE iTempleteID = @iTempleteID ORDER BY iFieldID");
                cmd.Parameters.Add("@iTempleteID", SqlDbType.BigInt).Value = Convert.ToInt64(cmbTemplate.SelectedValue);
                _dtFields = dbh.GetInitedDataTableObject(cmd, true);
                _dtFields.Columns["iDataTypeID"].DefaultValue = 1;
                _dtFields.Columns["iFieldDataLength"].DefaultValue = 50;
                _dtFields.Columns["iFieldDataDecimalPlace"].DefaultValue = 0;
                dgvFields.DataSource = _dtFields;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
            finally
            {
                if (dbh != null) dbh.Dispose();
            }
        }

        private static void AddFieldParameters(SqlCommand cmd, DataRow row)
        {
            cmd.Parameters.Add("@vFieldLableText", SqlDbType.NVarChar, 255).Value = row["vFieldLableText"];
            cmd.Parameters.Add("@iDataTypeID", SqlDbType.Int).Value = row["iDataTypeID"];
            cmd.Parameters.Add("@iFieldDataLength", SqlDbType.Int).Value = row["iFieldDataLength"];
            cmd.Parameters.Add("@iFieldDataDecimalPlace", SqlDbType.Int).Value = row["iFieldDataDecimalPlace"];
            cmd.Parameters.Add("@vFieldDefaultValue", SqlDbType.NVarChar, 255).Value = row["vFieldDefaultValue"];
            cmd.Parameters.Add("@vListValues", SqlDbType.NVarChar, 255).Value = row["vListValues"];
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            if (_dtFields == null) return;
            dgvFields.EndEdit();
            List<SqlCommand> lstCommands = new List<SqlCommand>();
            foreach (DataRow row in _dtFields.Rows)
            {
                SqlCommand cmd;
                if (row.RowState == DataRowState.Deleted)
                {
                    cmd = new SqlCommand("DELETE FROM ItemsTempleteData WHERE iFieldID = @iFieldID; DELETE FROM TempleteField WHERE iFieldID = @iFieldID;");
                    cmd.Parameters.Add("@iFieldID", SqlDbType.BigInt).Value = row["iFieldID", DataRowVersion.Original];
                }
                else if (row.RowState == DataRowState.Added)
                {
                    if (MyCore.Trim(row["vFieldLableText"]).Length == 0) continue;
                    cmd = new SqlCommand("INSERT INTO TempleteField (iTempleteID, vFieldLableText, iDataTypeID, iFieldDataLength, iFieldDataDecimalPlace, vFieldDefaultValue, vListValues) "
                        + "VALUES (@iTempleteID, @vFieldLableText, @iDataTypeID, @iFieldDataLength, @iFieldDataDecimalPlace, @vFieldDefaultValue, @vListValues)");
                    cmd.Parameters.Add("@iTempleteID", SqlDbType.BigInt).Value = Convert.ToInt64(cmbTemplate.SelectedValue);
                    AddFieldParameters(cmd, row);
                }
                else if (row.RowState == DataRowState.Modified)
                {
                    cmd = new SqlCommand("UPDATE TempleteField SET vFieldLableText = @vFieldLableText, iDataTypeID = @iDataTypeID, iFieldDataLength = @iFieldDataLength, "
                        + "iFieldDataDecimalPlace = @iFieldDataDecimalPlace, vFieldDefaultValue = @vFieldDefaultValue, vListValues = @vListValues WHERE iFieldID = @iFieldID");
                    cmd.Parameters.Add("@iFieldID", SqlDbType.BigInt).Value = row["iFieldID"];
                    AddFieldParameters(cmd, row);
                }
                else continue;
                lstCommands.Add(cmd);
            }
            if (lstCommands.Count == 0) return;
            DBH dbh = null;
            try
            {
                dbh = new DBH(this.Text, true);
                dbh.ExecuteNonQueriesInTransaction(lstCommands.ToArray(), true);
                LoadFields();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
            finally
            {
                if (dbh != null) dbh.Dispose();
            }
        }
    }
}
