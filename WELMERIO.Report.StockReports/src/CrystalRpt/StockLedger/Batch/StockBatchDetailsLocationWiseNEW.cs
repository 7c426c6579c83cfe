/*
 * Wraps two Crystal Reports layouts, StockBatchDetailsLocationWiseNEW.rpt and
 * StockBatchDetailsLocationWise.rpt, as typed report classes, and pairs each with a component that
 * implements ICachedReport and builds it. A caller can create a report class directly, or hand the
 * Cached component to a report source, whose CreateReport call returns a fresh report carrying the
 * component's Site. Each report class exposes its parameter fields and sections as read-only
 * properties that index the base class's DataDefinition.ParameterFields and
 * ReportDefinition.Sections by fixed position. Those properties are only correct while the
 * positions in the .rpt match them: the NEW layout uses five parameters and twenty-four sections,
 * the other fifteen parameters and fifteen sections.
 */
namespace WELMERIO.Report.StockReports.CrystalRpt.StockLedger.Batch
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Cache-aware factory for StockBatchDetailsLocationWiseNEW; every setting it reports is fixed
    /// in code, and each setter throws the assigned value away, so setting a property at design
    /// time or at runtime changes nothing.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedStockBatchDetailsLocationWiseNEW : Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedStockBatchDetailsLocationWiseNEW()
        {
        }

        /// <summary>
        /// Builds a new report object on every call rather than reusing one, so each caller gets
        /// its own parameter values and data. Copying Site ties the report to the same container as
        /// this component.
        /// </summary>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            return new StockBatchDetailsLocationWiseNEW { Site = Site };
        }

        /// <summary>
        /// Returns null, so this component supplies no custom cache key of its own for any request.
        /// </summary>
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            return null;
        }

        /// <summary>
        /// Always reports the library's default timeout constant; the empty setter means an
        /// assigned TimeSpan is discarded and the next get still returns the default.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        /// <summary>
        /// Always true, so the report may be cached; assignments are ignored.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// Always false, meaning database logon details are not shared through this component;
        /// assignments are ignored.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
    }

    /// <summary>
    /// Typed wrapper over StockBatchDetailsLocationWiseNEW.rpt. Parameters sit at ParameterFields
    /// positions 0 to 4 and sections at Sections positions 0 to 23, with every position in both
    /// ranges used by exactly one property. The property names do not follow position order, so
    /// always read the index in the getter rather than reckoning it from the name.
    /// </summary>
    public class StockBatchDetailsLocationWiseNEW : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        // Methods
        public StockBatchDetailsLocationWiseNEW()
        {
        }

        // Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_DefaultLocationName
        {
            get
            {
                // DefaultLocationName is the first parameter, position 0, in this layout; the
                // other report class keeps a parameter of the same name at position 1, so the two
                // classes cannot share index-based code.
                return base.DataDefinition.ParameterFields[0];
            }
        }

        /// <summary>
        /// Position 3, not 1: the hide flags are ordered hideLocation (1), hideGroup1 (2),
        /// hideCategory (3), hideThirdQty (4), which differs from the order the properties are
        /// declared in.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_hideCategory
        {
            get
            {
                return base.DataDefinition.ParameterFields[3];
            }
        }

        /// <summary>
        /// Position 2 in this layout; the other report class has a parameter named hideGroup,
        /// without the trailing 1, at position 9.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_hideGroup1
        {
            get
            {
                return base.DataDefinition.ParameterFields[2];
            }
        }

        /// <summary>
        /// Position 1, directly after DefaultLocationName.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_hideLocation
        {
            get
            {
                return base.DataDefinition.ParameterFields[1];
            }
        }

        /// <summary>
        /// Position 4, the last of the five parameters this layout uses.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_hideThirdQty
        {
            get
            {
                return base.DataDefinition.ParameterFields[4];
            }
        }

        /// <summary>
        /// The single detail section sits at index 11, between the six group headers at 5 to 10 and
        /// Section3 at 12.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection1
        {
            get
            {
                return base.ReportDefinition.Sections[11];
            }
        }

        /// <summary>
        /// 0x15 is 21, the highest-numbered group footer, so GroupFooterSection1 is the last footer
        /// by index even though its name carries the lowest number.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                return base.ReportDefinition.Sections[0x15];
            }
        }

        /// <summary>
        /// 0x11 is 17.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                return base.ReportDefinition.Sections[0x11];
            }
        }

        /// <summary>
        /// Written in decimal: index 20, one below GroupFooterSection1 at 21.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
        {
            get
            {
                return base.ReportDefinition.Sections[20];
            }
        }

        /// <summary>
        /// 0x13 is 19.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection4
        {
            get
            {
                return base.ReportDefinition.Sections[0x13];
            }
        }

        /// <summary>
        /// Index 13 is the first of the nine group footers, which occupy indices 13 to 21 in this
        /// layout.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection5
        {
            get
            {
                return base.ReportDefinition.Sections[13];
            }
        }

        /// <summary>
        /// 0x10 is 16.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection6
        {
            get
            {
                return base.ReportDefinition.Sections[0x10];
            }
        }

        /// <summary>
        /// Index 14.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection7
        {
            get
            {
                return base.ReportDefinition.Sections[14];
            }
        }

        /// <summary>
        /// 0x12 is 18.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection8
        {
            get
            {
                return base.ReportDefinition.Sections[0x12];
            }
        }

        /// <summary>
        /// Index 15.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection9
        {
            get
            {
                return base.ReportDefinition.Sections[15];
            }
        }

        /// <summary>
        /// The six group headers occupy indices 5 to 10; GroupHeaderSection1 is at 5, the first of
        /// them.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                return base.ReportDefinition.Sections[5];
            }
        }

        /// <summary>
        /// Index 7, while GroupHeaderSection3 is at 6, so header names and positions do not run in
        /// the same order.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get
            {
                return base.ReportDefinition.Sections[7];
            }
        }

        /// <summary>
        /// Index 6.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
        {
            get
            {
                return base.ReportDefinition.Sections[6];
            }
        }

        /// <summary>
        /// Index 10, the last group header before the detail section at 11.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4
        {
            get
            {
                return base.ReportDefinition.Sections[10];
            }
        }

        /// <summary>
        /// Index 8.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection5
        {
            get
            {
                return base.ReportDefinition.Sections[8];
            }
        }

        /// <summary>
        /// Index 9.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection6
        {
            get
            {
                return base.ReportDefinition.Sections[9];
            }
        }

        /// <summary>
        /// This layout has two page header sections, at indices 3 and 4; the other report class has
        /// only the one at 3.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1
        {
            get
            {
                return base.ReportDefinition.Sections[3];
            }
        }

        /// <summary>
        /// Index 4, directly before the first group header at 5.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2
        {
            get
            {
                return base.ReportDefinition.Sections[4];
            }
        }

        /// <summary>
        /// Index 1, between Section1 at 0 and Section2 at 2.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get
            {
                return base.ReportDefinition.Sections[1];
            }
        }

        /// <summary>
        /// Section1 is index 0, the first section in the layout.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return base.ReportDefinition.Sections[0];
            }
        }

        /// <summary>
        /// Index 2, between the report header at 1 and the page headers at 3 and 4.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return base.ReportDefinition.Sections[2];
            }
        }

        /// <summary>
        /// Index 12 sits between DetailSection1 at 11 and the first group footer at 13.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return base.ReportDefinition.Sections[12];
            }
        }

        /// <summary>
        /// 0x16 is 22, directly after the last group footer at 21.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return base.ReportDefinition.Sections[0x16];
            }
        }

        /// <summary>
        /// 0x17 is 23, the highest section index this class reads.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return base.ReportDefinition.Sections[0x17];
            }
        }

        // Properties
        public override bool NewGenerator
        {
            // Always true; the empty setter means the value cannot be switched off.
            get
            {
                return true;
            }
            set
            {
            }
        }

        public override string FullResourceName
        {
            // Namespace-qualified resource name of the .rpt layout; it has to match the namespace
            // plus file name, so moving or renaming the .rpt without changing this string breaks
            // the link. The setter discards any assignment.
            get
            {
                return "WELMERIO.Report.StockReports.CrystalRpt.StockLedger.Batch.StockBatchDetailsLocationWiseNEW.rpt";
            }
            set
            {
            }
        }

        public override string ResourceName
        {
            // Short file name of the same layout, without the namespace prefix; assignments are
            // discarded.
            get
            {
                return "StockBatchDetailsLocationWiseNEW.rpt";
            }
            set
            {
            }
        }
    }


    /// <summary>
    /// Cache-aware factory for StockBatchDetailsLocationWise with the same fixed behaviour as the
    /// NEW factory: every setting is constant and each setter ignores its value.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedStockBatchDetailsLocationWise : Component, CrystalDecisions.ReportSource.ICachedReport
    {
        // Methods
        public CachedStockBatchDetailsLocationWise()
        {
        }

        /// <summary>
        /// Returns a new StockBatchDetailsLocationWise each call, with Site copied from this
        /// component.
        /// </summary>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            return new StockBatchDetailsLocationWise { Site = Site };
        }

        /// <summary>
        /// Returns null, so no custom cache key is supplied for any request.
        /// </summary>
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            return null;
        }

        /// <summary>
        /// Always the library default timeout; assignments are discarded.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        /// <summary>
        /// Always true; assignments are ignored.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// Always false; assignments are ignored.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
    }

    /// <summary>
    /// Typed wrapper over StockBatchDetailsLocationWise.rpt, with fifteen parameters at positions 0
    /// to 14 and fifteen sections at positions 0 to 14, each position used once. It shares
    /// DefaultLocationName, hideCategory, hideLocation and hideThirdQty with the NEW class, but at
    /// different positions, so index values cannot be copied between the two.
    /// </summary>
    public class StockBatchDetailsLocationWise : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        
        // Methods
        public StockBatchDetailsLocationWise()
        {
        }

        // Properties
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_BatchCondition
        {
            get
            {
                // Position 6, one of four condition parameters: LocationConditionStr (0),
                // GroupCondition (5), BatchCondition (6) and ItemCondition (7).
                return base.DataDefinition.ParameterFields[6];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_DefaultLocationName
        {
            get
            {
                // Position 1 here, against position 0 in the NEW class.
                return base.DataDefinition.ParameterFields[1];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_Date1
        {
            get
            {
                // Date1 and Date2 sit side by side at positions 2 and 3; the NEW class has
                // neither.
                return base.DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Date2
        {
            get
            {
                // Position 3, directly after Date1.
                return base.DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_GroupCondition
        {
            get
            {
                // Position 5, between SuppressCondition at 4 and BatchCondition at 6.
                return base.DataDefinition.ParameterFields[5];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_GTYPE
        {
            get
            {
                // Position 11; GTYPE, UTYPE and WITHLOC are kept at 11, 12 and 13 under their
                // names as given.
                return base.DataDefinition.ParameterFields[11];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_hideCategory
        {
            get
            {
                // Position 10 here, against 3 in the NEW class.
                return base.DataDefinition.ParameterFields[10];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_hideGroup
        {
            get
            {
                // Position 9; the NEW class names its counterpart hideGroup1 and keeps it at 2.
                return base.DataDefinition.ParameterFields[9];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_hideLocation
        {
            get
            {
                // Position 8 here, against 1 in the NEW class.
                return base.DataDefinition.ParameterFields[8];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_hideThirdQty
        {
            get
            {
                // Position 14, the last parameter; in the NEW class this name is at 4.
                return base.DataDefinition.ParameterFields[14];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ItemCondition
        {
            get
            {
                // Position 7, the last of the condition parameters.
                return base.DataDefinition.ParameterFields[7];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_LocationConditionStr
        {
            get
            {
                // Position 0, the first parameter in this layout.
                return base.DataDefinition.ParameterFields[0];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_SuppressCondition
        {
            get
            {
                // Position 4, between Date2 at 3 and GroupCondition at 5.
                return base.DataDefinition.ParameterFields[4];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_UTYPE
        {
            get
            {
                // Position 12.
                return base.DataDefinition.ParameterFields[12];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_WITHLOC
        {
            get
            {
                // Position 13, just before hideThirdQty at 14.
                return base.DataDefinition.ParameterFields[13];
            }
        }

        /// <summary>
        /// The only detail section, at index 8; this class has no DetailSection1 property, so code
        /// written against the NEW class's detail section will not compile here.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection2
        {
            get
            {
                return base.ReportDefinition.Sections[8];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                // Index 12, the last of the four group footers, which occupy indices 9 to 12.
                return base.ReportDefinition.Sections[12];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                // Index 9, the first group footer, directly after the detail section at 8.
                return base.ReportDefinition.Sections[9];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
        {
            get
            {
                // Index 11.
                return base.ReportDefinition.Sections[11];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection4
        {
            get
            {
                // Index 10.
                return base.ReportDefinition.Sections[10];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                // The three group headers occupy indices 4 to 6, starting here at 4.
                return base.ReportDefinition.Sections[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get
            {
                // Index 6, although GroupHeaderSection3 is at 5.
                return base.ReportDefinition.Sections[6];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
        {
            get
            {
                // Index 5.
                return base.ReportDefinition.Sections[5];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1
        {
            get
            {
                // The only page header in this layout, at index 3.
                return base.ReportDefinition.Sections[3];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get
            {
                // Index 1.
                return base.ReportDefinition.Sections[1];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                // Index 0, the first section.
                return base.ReportDefinition.Sections[0];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                // Index 2.
                return base.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                // Index 7, between the last group header at 6 and the detail section at 8.
                return base.ReportDefinition.Sections[7];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                // Index 13, after the last group footer at 12.
                return base.ReportDefinition.Sections[13];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                // Index 14, the last section this class reads.
                return base.ReportDefinition.Sections[14];
            }
        }

        // Properties
        public override bool NewGenerator
        {
            get
            {
                // Always true; assignments are ignored.
                return true;
            }
            set
            {
            }
        }

        public override string FullResourceName
        {
            get
            {
                // Namespace-qualified resource name of this class's .rpt; it must match where the
                // layout lives, and the setter discards any value.
                return "WELMERIO.Report.StockReports.CrystalRpt.StockLedger.Batch.StockBatchDetailsLocationWise.rpt";
            }
            set
            {
            }
        }

        public override string ResourceName
        {
            get
            {
                // Short file name of the layout without the namespace; assignments are discarded.
                return "StockBatchDetailsLocationWise.rpt";
            }
            set
            {
            }
        }
    }
}
