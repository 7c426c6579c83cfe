/*
 * Defines fixed pick lists for report selections. Each class only calls the ListSelection
 * constructor with constant arguments and adds no members of its own. The arguments come in a
 * fixed order: a FROM expression (a table, or a table with its join), an SQL condition, a key
 * column, and then one or more three-item arrays, each holding a caption, a column and the kind
 * TEXT. A condition of 1=1 holds for every row, so those lists take the whole table. The ledger
 * lists share one join from GLedger to LedgerType and differ only in their LedgerType condition
 * and columns.
 */
namespace WELMERIO.Report.ReportingBase.Classes.SelectionHandler
{
    /// <summary>
    /// The products.
    /// </summary>
    public class ProductSelection : ListSelection
    {
        /// <summary>
        /// The columns are qualified with the alias IT, as the table is given as Items AS IT. The
        /// barcode comes from the product row itself (IT.vBarcode).
        /// </summary>
        public ProductSelection()
            : base("Items AS IT", "1=1", "IT.iItemCode", new[] { "Product", "IT.vItemFullName", "TEXT" }, new[] { "Barcode", "IT.vBarcode", "TEXT" })
        {
        }
    }

    /// <summary>
    /// The product groups.
    /// </summary>
    public class ProductGroupSelection : ListSelection
    {
        /// <summary>
        /// No alias is given, so the columns stand unqualified; this works only while the FROM
        /// holds this one table.
        /// </summary>
        public ProductGroupSelection()
            : base("PGroup", "1=1", "iPGroupCode", new[] { "Group", "vPGroupName", "TEXT" })
        {
        }
    }

    /// <summary>
    /// The product categories.
    /// </summary>
    public class ProductCategorySelection : ListSelection
    {
        public ProductCategorySelection()
            : base("SGroup", "1=1", "iSGroupCode", new[] { "Category", "vSGroupName", "TEXT" })
        {
        }
    }

    /// <summary>
    /// The batches of the products, chosen by batch name.
    /// </summary>
    public class BatchSelectionWithNameAndProductID : ListSelection
    {
        /// <summary>
        /// The key column is IB.vBatchName, not a code. The barcode comes from the batch row
        /// (IB.vBarcode), not from the product as in ProductSelection. The INNER JOIN leaves out
        /// any batch whose iItemCode has no row in Items.
        /// </summary>
        public BatchSelectionWithNameAndProductID()
            : base("ItemsBatch AS IB INNER JOIN Items AS IT ON IT.iItemCode = IB.iItemCode", "1=1", "IB.vBatchName", new[] { "Batch", "IB.vBatchName", "TEXT" }, new[] { "Product", "IT.vItemFullName", "TEXT" }, new[] { "Barcode", "IB.vBarcode", "TEXT" })
        {
        }
    }

    /// <summary>
    /// The parties: debtor and creditor ledgers.
    /// </summary>
    public class PartySelection : ListSelection
    {
        /// <summary>
        /// Uses the same join and columns as DebtorSelection and CreditorSelection, with IN taking
        /// both type names. The N prefix makes each name a national (Unicode) string literal.
        /// </summary>
        public PartySelection()
            : base("GLedger AS GL INNER JOIN LedgerType AS LT ON LT.iLedgerTypeID = GL.iLedgerTypeID", "LT.vTypeName IN (N'Debtor', N'Creditor')", "GL.iLedgerID", new[] { "Party", "GL.vLedgerName", "TEXT" }, new[] { "City", "GL.vCity", "TEXT" })
        {
        }
    }

    /// <summary>
    /// The debtor ledgers.
    /// </summary>
    public class DebtorSelection : ListSelection
    {
        public DebtorSelection()
            : base("GLedger AS GL INNER JOIN LedgerType AS LT ON LT.iLedgerTypeID = GL.iLedgerTypeID", "LT.vTypeName = N'Debtor'", "GL.iLedgerID", new[] { "Party", "GL.vLedgerName", "TEXT" }, new[] { "City", "GL.vCity", "TEXT" })
        {
        }
    }

    /// <summary>
    /// The creditor ledgers.
    /// </summary>
    public class CreditorSelection : ListSelection
    {
        public CreditorSelection()
            : base("GLedger AS GL INNER JOIN LedgerType AS LT ON LT.iLedgerTypeID = GL.iLedgerTypeID", "LT.vTypeName = N'Creditor'", "GL.iLedgerID", new[] { "Party", "GL.vLedgerName", "TEXT" }, new[] { "City", "GL.vCity", "TEXT" })
        {
        }
    }

    /// <summary>
    /// The cash ledgers.
    /// </summary>
    public class CashSelection : ListSelection
    {
        public CashSelection()
            : base("GLedger AS GL INNER JOIN LedgerType AS LT ON LT.iLedgerTypeID = GL.iLedgerTypeID", "LT.vTypeName = N'Cash'", "GL.iLedgerID", new[] { "Ledger", "GL.vLedgerName", "TEXT" })
        {
        }
    }

    /// <summary>
    /// The bank ledgers.
    /// </summary>
    public class BankSelection : ListSelection
    {
        public BankSelection()
            : base("GLedger AS GL INNER JOIN LedgerType AS LT ON LT.iLedgerTypeID = GL.iLedgerTypeID", "LT.vTypeName = N'Bank'", "GL.iLedgerID", new[] { "Ledger", "GL.vLedgerName", "TEXT" })
        {
        }
    }

    /// <summary>
    /// The cash and bank ledgers.
    /// </summary>
    public class CashBankSelection : ListSelection
    {
        /// <summary>
        /// Adds LT.vTypeName as a Type column beside the ledger name, since this list mixes two
        /// ledger types.
        /// </summary>
        public CashBankSelection()
            : base("GLedger AS GL INNER JOIN LedgerType AS LT ON LT.iLedgerTypeID = GL.iLedgerTypeID", "LT.vTypeName IN (N'Cash', N'Bank')", "GL.iLedgerID", new[] { "Ledger", "GL.vLedgerName", "TEXT" }, new[] { "Type", "LT.vTypeName", "TEXT" })
        {
        }
    }

    /// <summary>
    /// Every ledger but the parties (debtors and creditors).
    /// </summary>
    public class AllLedgerSelectionExceptParty : ListSelection
    {
        /// <summary>
        /// NOT IN keeps only rows whose type name is present and is neither Debtor nor Creditor. In
        /// SQL a NULL vTypeName makes the test unknown, so such a ledger is left out. Under the
        /// INNER JOIN, so is any ledger with no matching LedgerType row.
        /// </summary>
        public AllLedgerSelectionExceptParty()
            : base("GLedger AS GL INNER JOIN LedgerType AS LT ON LT.iLedgerTypeID = GL.iLedgerTypeID", "LT.vTypeName NOT IN (N'Debtor', N'Creditor')", "GL.iLedgerID", new[] { "Ledger", "GL.vLedgerName", "TEXT" }, new[] { "Type", "LT.vTypeName", "TEXT" })
        {
        }
    }

    /// <summary>
    /// The tax ledgers (duties and taxes).
    /// </summary>
    public class TaxLedgerSelection : ListSelection
    {
        /// <summary>
        /// Matches on either the group name or the type name of the ledger type. The outer
        /// parentheses keep the OR as one condition whenever it is combined with others by AND.
        /// </summary>
        public TaxLedgerSelection()
            : base("GLedger AS GL INNER JOIN LedgerType AS LT ON LT.iLedgerTypeID = GL.iLedgerTypeID", "(LT.vGroupName = N'Duties & Taxes' OR LT.vTypeName = N'Duties & Taxes')", "GL.iLedgerID", new[] { "Ledger", "GL.vLedgerName", "TEXT" }, new[] { "Type", "LT.vTypeName", "TEXT" })
        {
        }
    }

    /// <summary>
    /// The ledgers kept by cost center.
    /// </summary>
    public class LedgerWithCostCenterSelection : ListSelection
    {
        /// <summary>
        /// Filters on a flag column of GLedger itself, so no LedgerType join is needed;
        /// AgentSelection works the same way.
        /// </summary>
        public LedgerWithCostCenterSelection()
            : base("GLedger AS GL", "GL.bolCostCenterEnabled = 1", "GL.iLedgerID", new[] { "Ledger", "GL.vLedgerName", "TEXT" })
        {
        }
    }

    /// <summary>
    /// The agents: ledgers marked as agent.
    /// </summary>
    public class AgentSelection : ListSelection
    {
        public AgentSelection()
            : base("GLedger AS GL", "GL.bolIsAgent = 1", "GL.iLedgerID", new[] { "Agent", "GL.vLedgerName", "TEXT" }, new[] { "City", "GL.vCity", "TEXT" })
        {
        }
    }

    /// <summary>
    /// The party groups.
    /// </summary>
    public class PartyGroupSelection : ListSelection
    {
        public PartyGroupSelection()
            : base("PartyPGroup", "1=1", "iPartyPGroupID", new[] { "Party Group", "vPartyPGroupName", "TEXT" })
        {
        }
    }

    /// <summary>
    /// The party categories.
    /// </summary>
    public class PartyCategorySelection : ListSelection
    {
        public PartyCategorySelection()
            : base("PartySGroup", "1=1", "iPartySGroupID", new[] { "Party Category", "vPartySGroupName", "TEXT" })
        {
        }
    }

    /// <summary>
    /// The tax types.
    /// </summary>
    public class TaxTypeSelection : ListSelection
    {
        public TaxTypeSelection()
            : base("TaxTypes", "1=1", "iTaxTypeID", new[] { "Tax Type", "vTaxType", "TEXT" })
        {
        }
    }

    /// <summary>
    /// The cost centers.
    /// </summary>
    public class CostCenterSelection : ListSelection
    {
        public CostCenterSelection()
            : base("CostCenters", "1=1", "iCostCenterID", new[] { "Cost Center", "vCostCenterName", "TEXT" })
        {
        }
    }

    /// <summary>
    /// The users, chosen by user ID.
    /// </summary>
    public class UserSelection : ListSelection
    {
        /// <summary>
        /// The key column and the first caption column are the same vUserID.
        /// </summary>
        public UserSelection()
            : base("Users", "1=1", "vUserID", new[] { "User", "vUserID", "TEXT" }, new[] { "Name", "vUserName", "TEXT" })
        {
        }
    }
}
