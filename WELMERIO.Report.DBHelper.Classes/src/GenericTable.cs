using System;
using System.Collections.Generic;
using WELMERIO.Report.CodeEngine;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.DBHelper.Classes
{
    /// <summary>
    /// Extra select (or group) columns a caller hands to a table query, one entry per column.
    /// </summary>
    public delegate string[] AdditinalFields();

    /// <summary>
    /// A query over one table (or view) built step by step: Initialize sets the columns, then the
    /// join, where, group, having and order steps add their clauses. The selections (dates,
    /// locations, items, groups, categories, batches) limit the rows; a null selection means all.
    /// </summary>
    public abstract class GenericTable : FastQueryBase
    {
        protected SelectQueryBuilder _tableQuery = new SelectQueryBuilder();
        protected SelectQueryBuilder _tableItemsQuery;

        public DateTime? From { get; set; }
        public DateTime? Upto { get; set; }
        public int[] SelectedLocation { get; set; }
        public int[] ItemSelected { get; set; }
        public int[] ItemGroupSelected { get; set; }
        public int[] ItemCategorySelected { get; set; }
        public string[] ItemBatchSelected { get; set; }

        /// <summary>
        /// Leave out items whose balance is zero, items without any movement, and items whose
        /// quantity sums to zero or less; each query applies the rules it has in its HAVING step.
        /// </summary>
        public bool SuppressZeroBalance { get; set; }
        public bool SuppressNullTransactionItems { get; set; }
        public bool SuppressNegativeStockTransaction { get; set; }

        protected virtual void Initialize()
        {
        }

        protected virtual void initialize(AdditinalFields fields)
        {
        }

        protected virtual void AddSelectClasues()
        {
        }

        protected virtual void AddJoinClasues()
        {
        }

        protected virtual void AddWhereClasues()
        {
        }

        protected virtual void AddGroupClasues()
        {
        }

        protected virtual void AddGroupClasues(AdditinalFields fields)
        {
        }

        protected virtual void AddGroupClasues(ref string[] columns)
        {
        }

        protected virtual void AddHavingClasues()
        {
        }

        protected virtual void AddOrderByClauses()
        {
        }

        /// <summary>
        /// The table's SELECT statement with every step applied, e.g. to be one part of a
        /// CompoundTable.
        /// </summary>
        public virtual string CreateQueryString()
        {
            Initialize();
            AddJoinClasues();
            AddWhereClasues();
            AddGroupClasues();
            AddHavingClasues();
            AddOrderByClauses();
            return _tableQuery.BuildQuery();
        }

        public virtual IEnumerable<T> GetTableData<T>(DBH dbh)
        {
            return GetInitializedObject<T>(dbh, CreateQueryString());
        }

        /// <summary>
        /// Hands this query's selections to a query it is built from.
        /// </summary>
        public void CopySelectionParamettersTo(GenericTable table)
        {
            table.From = From;
            table.Upto = Upto;
            table.SelectedLocation = SelectedLocation;
            table.ItemSelected = ItemSelected;
            table.ItemGroupSelected = ItemGroupSelected;
            table.ItemCategorySelected = ItemCategorySelected;
            table.ItemBatchSelected = ItemBatchSelected;
        }
    }
}
