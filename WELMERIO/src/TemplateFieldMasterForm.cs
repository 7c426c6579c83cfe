/*
 * Edits the fields of one template at a time. Form_Load builds the grid columns, fills the type
 * list and binds the template list, and that binding leads to LoadFields. The grid itself holds
 * the rows, and the form keeps a list of the field ids the user deleted. Save turns those
 * deletions, then every labelled row, into DELETE, INSERT or UPDATE commands and runs them in one
 * transaction. It then reloads the grid, which gives new rows their ids and empties the deletion
 * list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    /// <summary>
    /// The fields of a product template (TempleteField): label, data type, length, decimal places,
    /// default value and the '#'-separated values of a list field. A removed field takes its
    /// product values (ItemsTempleteData) with it. The grid holds the fields itself, each row's Tag
    /// its iFieldID, the type cell a MyItem, as the document grids do.
    /// </summary>
    public class TemplateFieldMasterForm : FormExtended
    {
        private ComboBox cmbTemplate;
        private RDataGridView dgvFields;
        private DataGridViewComboBoxColumn colDataType;
        /// <summary>
        /// Field ids of loaded rows the user deleted. Save turns each into deletes, and only
        /// LoadFields empties the list, so after a failed save the deletions are still tried on the
        /// next save.
        /// </summary>
        private readonly List<long> _lstDeletedFieldIDs = new List<long>();

        public TemplateFieldMasterForm()
        {
            this.Text = "Template Field Master";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(700, 400);
            cmbTemplate = new ComboBox() { Location = new Point(80, 10), Width = 300, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "vTempleteName", ValueMember = "iTempleteID" };
            dgvFields = new RDataGridView() { Location = new Point(10, 40), Size = new Size(680, 318),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            Button cmdSave = new Button() { Text = "&Save", Location = new Point(534, 368), Width = 75, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Button cmdClose = new Button() { Text = "&Close", Location = new Point(615, 368), Width = 75, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            cmdSave.Click += new EventHandler(cmdSave_Click);
            cmdClose.Click += delegate { this.Close(); };
            cmbTemplate.SelectedIndexChanged += delegate { LoadFields(); };
            // Only loaded rows carry an iFieldID in their Tag. A new, unsaved row has no Tag, so
            // deleting it needs no database work.
            dgvFields.UserDeletingRow += (s, e) => { if (e.Row.Tag != null) _lstDeletedFieldIDs.Add((long)e.Row.Tag); };
            this.Controls.AddRange(new Control[] { new Label() { Text = "Template", Location = new Point(10, 13), AutoSize = true }, cmbTemplate, dgvFields, cmdSave, cmdClose });
            this.Load += new EventHandler(Form_Load);
        }

        private DataGridViewColumn AddColumn(DataGridViewColumn col, string sHeader)
        {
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
                AddColumn(new DataGridViewTextBoxColumn() { MaxInputLength = 255 }, "Label");
                // Columns are added in the order Label, Type, Length, Decimal Places, Default
                // Value, List Values, so they sit at indexes 0 to 5. AddFieldParameters and
                // LoadFields rely on those fixed indexes.
                colDataType = (DataGridViewComboBoxColumn)AddColumn(new DataGridViewComboBoxColumn(), "Type");
                foreach (DataRow drType in dbh.GetInitedDataTableObject("SELECT iDataTypeID, vDataTypeName FROM TempleteDataType ORDER BY iDataTypeID", true).Rows)
                    colDataType.Items.Add(new MyItem(Convert.ToString(drType["vDataTypeName"]), Convert.ToInt64(drType["iDataTypeID"])));
                AddColumn(new DataGridViewTextBoxColumn(), "Length");
                AddColumn(new DataGridViewTextBoxColumn(), "Decimal Places");
                AddColumn(new DataGridViewTextBoxColumn() { MaxInputLength = 255 }, "Default Value");
                AddColumn(new DataGridViewTextBoxColumn() { MaxInputLength = 255 }, "List Values (a#b#c)");
                // The data source is assigned last because binding can raise SelectedIndexChanged
                // and so LoadFields. LoadFields needs colDataType and its items already in place.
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
            // Returns when no template is chosen, or when the combo box gives a whole DataRowView
            // instead of an iTempleteID while it binds.
            if (cmbTemplate.SelectedValue == null || cmbTemplate.SelectedValue is DataRowView) return;
            DBH dbh = null;
            try
            {
                dbh = new DBH(this.Text, true);
                SqlCommand cmd = new SqlCommand("SELECT iFieldID, vFieldLableText, iDataTypeID, iFieldDataLength, iFieldDataDecimalPlace, vFieldDefaultValue, vListValues "
                    + "FROM TempleteField WHERE iTempleteID = @iTempleteID ORDER BY iFieldID");
                cmd.Parameters.Add("@iTempleteID", SqlDbType.BigInt).Value = Convert.ToInt64(cmbTemplate.SelectedValue);
                dgvFields.Rows.Clear();
                // The deletion list belongs to the template shown, so it is emptied together with
                // the grid.
                _lstDeletedFieldIDs.Clear();
                foreach (DataRow row in dbh.GetInitedDataTableObject(cmd, true).Rows)
                {
                    // The type cell is passed as null here and filled below with the matching
                    // MyItem from the column's own items.
                    DataGridViewRow dgvr = dgvFields.Rows[dgvFields.Rows.Add(row["vFieldLableText"], null, row["iFieldDataLength"], row["iFieldDataDecimalPlace"],
                        row["vFieldDefaultValue"], row["vListValues"])];
                    dgvr.Tag = Convert.ToInt64(row["iFieldID"]);
                    foreach (MyItem itm in colDataType.Items)
                        if (Convert.ToString(itm.MyLong) == Convert.ToString(row["iDataTypeID"])) dgvr.Cells[colDataType.Index].Value = itm;
                }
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

        /// <summary>
        /// A field's values; a blank type, length or decimal places is Text, 50 and 0. The type cell
        /// holds the item picked, or under Mono its text: either is matched by its text.
        /// </summary>
        private void AddFieldParameters(SqlCommand cmd, DataGridViewRow dgvr)
        {
            // Stays 1 when the cell is blank or its text matches no item.
            long lngDataTypeID = 1;
            foreach (MyItem itm in colDataType.Items)
                if (itm.ToString() == Convert.ToString(dgvr.Cells[colDataType.Index].Value)) lngDataTypeID = itm.MyLong;
            cmd.Parameters.Add("@vFieldLableText", SqlDbType.NVarChar, 255).Value = MyCore.Trim(dgvr.Cells[0].Value);
            cmd.Parameters.Add("@iDataTypeID", SqlDbType.Int).Value = lngDataTypeID;
            // A blank length gives 50, and "12" gives 12. Text that is not a number makes
            // Convert.ToInt32 throw, and cmdSave_Click's catch shows the error with nothing saved.
            cmd.Parameters.Add("@iFieldDataLength", SqlDbType.Int).Value = MyCore.Trim(dgvr.Cells[2].Value).Length == 0 ? 50 : Convert.ToInt32(dgvr.Cells[2].Value);
            cmd.Parameters.Add("@iFieldDataDecimalPlace", SqlDbType.Int).Value = MyCore.Trim(dgvr.Cells[3].Value).Length == 0 ? 0 : Convert.ToInt32(dgvr.Cells[3].Value);
            // A cell that was never filled holds null, which is stored as SQL NULL.
            cmd.Parameters.Add("@vFieldDefaultValue", SqlDbType.NVarChar, 255).Value = dgvr.Cells[4].Value ?? DBNull.Value;
            cmd.Parameters.Add("@vListValues", SqlDbType.NVarChar, 255).Value = dgvr.Cells[5].Value ?? DBNull.Value;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            if (cmbTemplate.SelectedValue == null || cmbTemplate.SelectedValue is DataRowView) return;
            // Commits the cell being edited so that its typed value is part of the save.
            dgvFields.EndEdit();
            DBH dbh = null;
            try
            {
                List<SqlCommand> lstCommands = new List<SqlCommand>();
                foreach (long lngFieldID in _lstDeletedFieldIDs)
                {
                    // The product values are removed before the field row, so none are left for a
                    // field that no longer exists.
                    SqlCommand cmdDelete = new SqlCommand("DELETE FROM ItemsTempleteData WHERE iFieldID = @iFieldID; DELETE FROM TempleteField WHERE iFieldID = @iFieldID;");
                    cmdDelete.Parameters.Add("@iFieldID", SqlDbType.BigInt).Value = lngFieldID;
                    lstCommands.Add(cmdDelete);
                }
                foreach (DataGridViewRow dgvr in dgvFields.Rows)
                {
                    SqlCommand cmd;
                    // The grid's empty entry row and any row with a blank label are skipped. An
                    // already saved row whose label was cleared is neither updated nor deleted.
                    if (dgvr.IsNewRow || MyCore.Trim(dgvr.Cells[0].Value).Length == 0) continue;
                    // A row without a Tag has never been saved, so it becomes an INSERT tied to
                    // the chosen template.
                    if (dgvr.Tag == null)
                    {
                        cmd = new SqlCommand("INSERT INTO TempleteField (iTempleteID, vFieldLableText, iDataTypeID, iFieldDataLength, iFieldDataDecimalPlace, vFieldDefaultValue, vListValues) "
                            + "VALUES (@iTempleteID, @vFieldLableText, @iDataTypeID, @iFieldDataLength, @iFieldDataDecimalPlace, @vFieldDefaultValue, @vListValues)");
                        cmd.Parameters.Add("@iTempleteID", SqlDbType.BigInt).Value = Convert.ToInt64(cmbTemplate.SelectedValue);
                    }
                    else
                    {
                        cmd = new SqlCommand("UPDATE TempleteField SET vFieldLableText = @vFieldLableText, iDataTypeID = @iDataTypeID, iFieldDataLength = @iFieldDataLength, "
                            + "iFieldDataDecimalPlace = @iFieldDataDecimalPlace, vFieldDefaultValue = @vFieldDefaultValue, vListValues = @vListValues WHERE iFieldID = @iFieldID");
                        cmd.Parameters.Add("@iFieldID", SqlDbType.BigInt).Value = dgvr.Tag;
                    }
                    AddFieldParameters(cmd, dgvr);
                    lstCommands.Add(cmd);
                }
                // With nothing to delete, insert or update, no connection is opened and no message
                // is shown.
                if (lstCommands.Count == 0) return;
                dbh = new DBH(this.Text, true);
                dbh.ExecuteNonQueriesInTransaction(lstCommands.ToArray(), true);
                Msg.ShowInfo("Data saved successfully");
                // Reloading gives inserted rows their new iFieldID Tags. Without it, a second save
                // would insert them again.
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
