/*
 * Loads embedded XML screen definitions into the process-wide GuiDefinations.Default store, then
 * builds selection screens and report workers for register reports. The constructor runs
 * Initialize. Initialize reads each resource through GetResourceTextFile and stores its text under
 * a string key. GetSelectionHoster later looks up one of those keys for the requested sub-report
 * type, builds its controls, prunes them in return mode and attaches selection logic to named
 * checkboxes. GetReportWorkerObj takes that same hoster, reads some of its controls, picks a
 * parameter setter for the sub-report type, and wraps it with a CrystalReportCreator in a
 * ReportWorkerBase. Both later methods read only keys that Initialize must already have
 * registered.
 */
using System;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportingBase.Classes.SelectionHandler;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.SalePurchaseRegisters.Classes;

namespace WELMERIO.Report.SalePurchaseRegisters.Services
{
    /// <summary>
    /// Implements IReportService for the register reports. Its one piece of instance state is the
    /// return-mode flag. The GUI definitions it registers live in GuiDefinations.Default, which is
    /// reached through the type, so they are shared by every instance rather than owned by one.
    /// </summary>
    public class ReportService : IReportService
    {
        #region Initialize

        /// <summary>
        /// Set once, by the constructor. When true, every branch of GetSelectionHoster removes the
        /// return-tagged control after building the screen. GetReportWorkerObj never reads this
        /// flag, so return mode affects only which controls the user sees.
        /// </summary>
        private bool _isReturnReport = false;

        /// <summary>
        /// Constructing the service has a side effect: every embedded definition is read and
        /// registered before the constructor returns. A missing resource therefore makes
        /// construction itself throw.
        /// </summary>
        public ReportService(bool isReturnReport)
        {
            _isReturnReport = isReturnReport;
            // Must run before GetSelectionHoster. Every branch there fetches its XML by a key that
            // only this call registers.
            Initialize();
        }
        /// <summary>
        /// Public, so it can be called again after construction. Each call re-reads every resource
        /// and adds the same keys again; how an existing key is treated is decided by AddXMLString.
        /// Resources are loaded one by one, so an exception on any file stops the method and leaves
        /// all later keys unregistered.
        /// </summary>
        public void Initialize()
        {
            // One variable is reused for every file. Each AddXMLString call receives the text read
            // just before it, so every read must stay directly paired with its add.
            string xml = string.Empty;

            // Stored under the key Register_DocNo, which is what the DocNoWise branch of
            // GetSelectionHoster reads. The lookups depend on the key strings, not on the resource
            // file names.
            xml = GetResourceTextFile("Register_DocNo_Return.xml");
            GuiDefinations.Default.AddXMLString("Register_DocNo", xml);

            // Stored under Register_DocNo_Return, the key read by the ReturnDocNoWise branch.
            xml = GetResourceTextFile("Register_DocNo_Return.xml");
            GuiDefinations.Default.AddXMLString("Register_DocNo_Return", xml);

            // Read by the DateWisePartyWise branch. That branch expects this definition to contain
            // an ExCheckBox named partyChk.
            xml = GetResourceTextFile("Register_Party.xml");
            GuiDefinations.Default.AddXMLString("Register_Party", xml);

            // Read by DateWiseProductWise. That branch expects an ExCheckBox named productChk in
            // this definition.
            xml = GetResourceTextFile("Register_Product.xml");
            GuiDefinations.Default.AddXMLString("Register_Product", xml);

            // The key does not follow the file name: the AgentWise file is stored as
            // Register_Agent, the key the DateWiseAgentWise branch reads. That branch expects an
            // ExCheckBox named agentChk.
            xml = GetResourceTextFile("Register_AgentWise.xml");
            GuiDefinations.Default.AddXMLString("Register_Agent", xml);

            // Stored as Register_Ledger for DateWiseLedgerWise. That screen must define an
            // ExCheckBox named ledgerChk.
            xml = GetResourceTextFile("Register_LedgerWise.xml");
            GuiDefinations.Default.AddXMLString("Register_Ledger", xml);

            // Register_PG_PC is read by DateWiseProductGroupWise. That branch wires both
            // productCategoryChk and productGroupChk, so this definition must contain both
            // checkboxes.
            xml = GetResourceTextFile("Register_Product_Group_Category.xml");
            GuiDefinations.Default.AddXMLString("Register_PG_PC", xml);

            // Register_PC_PG is read by DateWiseProductCategoryWise, the mirror of the key above.
            // It is wired with the same two checkbox names.
            xml = GetResourceTextFile("Register_Product_Category_Group.xml");
            GuiDefinations.Default.AddXMLString("Register_PC_PG", xml);

            // Read by DateWiseTaxTypeWise. That screen must define an ExCheckBox named taxtypeChk.
            xml = GetResourceTextFile("Register_TaxType.xml");
            GuiDefinations.Default.AddXMLString("Register_TaxType", xml);

            // One definition serves two sub-report types, DateWiseUserWise and
            // DateWiseUserWiseWithDetail. Both are built from this key and both wire userChk.
            xml = GetResourceTextFile("Register_Date_User.xml");
            GuiDefinations.Default.AddXMLString("Register_Date_User", xml);


            #region New Reports

            // Product Wise

            xml = GetResourceTextFile("ProductWiseDateWise.xml");
            // From here on, each key is the file name with a Register_ prefix and without the
            // extension. Each one is read by the GetSelectionHoster branch of the same name.
            GuiDefinations.Default.AddXMLString("Register_ProductWiseDateWise", xml);

            xml = GetResourceTextFile("ProductWisePartyWise.xml");
            // Used by ProductWisePartyWise. That branch wires both productChk and partyChk from
            // this definition.
            GuiDefinations.Default.AddXMLString("Register_ProductWisePartyWise", xml);

            xml = GetResourceTextFile("ProductWiseAgentWise.xml");
            // Used by ProductWiseAgentWise. That branch wires productChk and agentChk.
            GuiDefinations.Default.AddXMLString("Register_ProductWiseAgentWise", xml);


            // Product Group Wise

            xml = GetResourceTextFile("ProductGroupDateWise.xml");
            // Used by ProductGroupDateWise, which wires only productGroupChk.
            GuiDefinations.Default.AddXMLString("Register_ProductGroupDateWise", xml);

            xml = GetResourceTextFile("ProductGroupPartyGroup.xml");
            // Here the key adds a Wise suffix that the file name lacks. The branch reads
            // Register_ProductGroupPartyGroupWise, so the key must keep that exact spelling.
            GuiDefinations.Default.AddXMLString("Register_ProductGroupPartyGroupWise", xml);

            xml = GetResourceTextFile("ProductGroupPartyCategory.xml");
            // Same suffix rule. It is read by ProductGroupPartyCategoryWise, which wires
            // productGroupChk and partyCategoryChk.
            GuiDefinations.Default.AddXMLString("Register_ProductGroupPartyCategoryWise", xml);


            // Product Category Wise

            xml = GetResourceTextFile("ProductCategoryDateWise.xml");
            // Read by ProductCategoryDateWise, which wires only productCategoryChk.
            GuiDefinations.Default.AddXMLString("Register_ProductCategoryDateWise", xml);

            xml = GetResourceTextFile("ProductCategoryPartyGroup.xml");
            // This key is what the ProductCategoryPartyWise branch reads. That branch wires
            // productCategoryChk and partyGroupChk.
            GuiDefinations.Default.AddXMLString("Register_ProductCategoryPartyGroupWise", xml);

            xml = GetResourceTextFile("ProductCategoryPartyCategory.xml");
            // Read by ProductCategoryPartyCategoryWise, which wires productCategoryChk and
            // partyCategoryChk.
            GuiDefinations.Default.AddXMLString("Register_ProductCategoryPartyCategoryWise", xml);


            // Party Wise

            xml = GetResourceTextFile("PartyWiseDateWise.xml");
            // Read by PartyWiseDateWise, which wires only partyChk.
            GuiDefinations.Default.AddXMLString("Register_PartyWiseDateWise", xml);

            xml = GetResourceTextFile("PartyWiseProductWise.xml");
            // Read by PartyWiseProductWise, which wires partyChk and productChk.
            GuiDefinations.Default.AddXMLString("Register_PartyWiseProductWise", xml);

            xml = GetResourceTextFile("PartyWiseProductGroupWise.xml");
            // Read by PartyWiseProductGroupWise, which wires partyChk and productGroupChk.
            GuiDefinations.Default.AddXMLString("Register_PartyWiseProductGroupWise", xml);

            xml = GetResourceTextFile("PartyWiseProductCategoryWise.xml");
            // Read by PartyWiseProductCategoryWise, which wires partyChk and productCategoryChk.
            GuiDefinations.Default.AddXMLString("Register_PartyWiseProductCategoryWise", xml);

            xml = GetResourceTextFile("PartyWiseAgentWise.xml");
            // Read by PartyWiseAgentWise, which wires partyChk and agentChk.
            GuiDefinations.Default.AddXMLString("Register_PartyWiseAgentWise", xml);


            // Party Group Wise

            xml = GetResourceTextFile("PartyGroupProductGroup.xml");
            // Read by the PartyGroupWiseProductGroupWise branch. The enum name differs from this
            // key, so the link between them exists only through the string used in that branch.
            GuiDefinations.Default.AddXMLString("Register_PartyGroupProductGroupWise", xml);

            xml = GetResourceTextFile("PartyGroupProductCategory.xml");
            // Read by PartyGroupWiseProductCategoryWise, which wires partyGroupChk and
            // productCategoryChk.
            GuiDefinations.Default.AddXMLString("Register_PartyGroupProductCategoryWise", xml);

            xml = GetResourceTextFile("PartyGroupDateWise.xml");
            // Read by PartyGroupWiseDateWise, which wires only partyGroupChk.
            GuiDefinations.Default.AddXMLString("Register_PartyGroupDateWise", xml);


            // Party Category Wise

            xml = GetResourceTextFile("PartyCategoryProductGroup.xml");
            // Read by PartyWiseCategoryWiseProductGroupWise. Its enum name again differs from the
            // key.
            GuiDefinations.Default.AddXMLString("Register_PartyCategoryProductGroupWise", xml);

            xml = GetResourceTextFile("PartyCategoryProductCategory.xml");
            // Read by PartyWiseCategoryWiseProductCategoryWise, which wires partyCategoryChk and
            // productCategoryChk.
            GuiDefinations.Default.AddXMLString("Register_PartyCategoryProductCategoryWise", xml);

            xml = GetResourceTextFile("PartyCategoryDateWise.xml");
            // Read by the PartyWiseCategoryWise branch, which wires only partyCategoryChk.
            GuiDefinations.Default.AddXMLString("Register_PartyCategoryDateWise", xml);


            // Agent Wise

            xml = GetResourceTextFile("AgentProductWise.xml");
            // The agent keys are read by AgentWiseProductWise, AgentWisePartyWise and
            // AgentWiseDateWise respectively. Each of those screens must contain agentChk.
            GuiDefinations.Default.AddXMLString("Register_AgentProductWise", xml);

            xml = GetResourceTextFile("AgentPartyWise.xml");
            // Read by AgentWisePartyWise, which wires agentChk and partyChk.
            GuiDefinations.Default.AddXMLString("Register_AgentPartyWise", xml);

            xml = GetResourceTextFile("AgentDateWise.xml");
            // Read by AgentWiseDateWise, which wires only agentChk.
            GuiDefinations.Default.AddXMLString("Register_AgentDateWise", xml);

            #endregion

            // Registered last, and without the Register_ prefix. No branch of GetSelectionHoster
            // reads this key; it simply sits beside the screen definitions in the shared store.
            xml = GetResourceTextFile("RegisterMenu.xml");
            GuiDefinations.Default.AddXMLString("RegisterMenu", xml);
        }

        #endregion

        #region GetSelectionHoster

        /// <summary>
        /// Finds the sub-report type by testing an else-if chain in order, so only the first
        /// matching branch runs. Each branch loads one registered definition, builds its controls,
        /// prunes in return mode, then gives each named checkbox a new selection object. A
        /// sub-report type matched by no branch returns a hoster on which no definition was loaded.
        /// For example, DateWisePartyWise with return mode on loads Register_Party, removes the
        /// return-tagged control and attaches a PartySelection to partyChk.
        /// </summary>
        public SelectionHoster GetSelectionHoster(WELMERIO.Report.ReportingBase.Classes.eMainReportType eMainReportType, WELMERIO.Report.ReportingBase.Classes.eReportType eSubReportType)
        {
            // A new hoster is created on every call, so two screens never share control instances,
            // and selection objects attached below belong to this hoster alone.
            SelectionHoster hoster = new SelectionHoster();

            // The document-number screens get no selection logic. They only build the controls and
            // apply return-mode pruning.
            if (eSubReportType == eReportType.DocNoWise)
            {
                string xml = GuiDefinations.Default.XmlGuiString("Register_DocNo");
                // Building must come first: both RemoveCtrlIfTag and GetUserCtrlFromName work on
                // the controls this call creates from the XML.
                hoster.CreateUserCtrlFromXmlDefination(xml);

                // This return-mode pruning is repeated in every branch. A new branch must repeat
                // it too, or its screen will keep the return-tagged control in return reports.
                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }
            }
            else if (eSubReportType == eReportType.ReturnDocNoWise)
            {
                // Same building and pruning as the branch above, only with the return-specific
                // definition.
                string xml = GuiDefinations.Default.XmlGuiString("Register_DocNo_Return");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }
            }
            else if (eSubReportType == eReportType.DateWisePartyWise)
            {
                // Builds the party screen. The checkbox lookup below depends on the control name
                // in this XML.
                string xml = GuiDefinations.Default.XmlGuiString("Register_Party");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }

                // The explicit cast throws InvalidCastException if the control named partyChk is
                // some type other than ExCheckBox. The control name in the XML and the string here
                // must stay in step.
                ExCheckBox partyChk = (ExCheckBox)hoster.GetUserCtrlFromName("partyChk");
                // A new selection object is made per call, so each hoster's checkbox holds its own
                // instance.
                PartySelection partySelection = new PartySelection();
                partyChk.SelectionLogic = partySelection;
            }
            else if (eSubReportType == eReportType.DateWiseProductWise)
            {
                // Builds the product screen. Its productChk checkbox receives a ProductSelection
                // below.
                string xml = GuiDefinations.Default.XmlGuiString("Register_Product");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }

                // Same cast rule as the other checkbox lookups: the XML must declare productChk as
                // an ExCheckBox.
                ExCheckBox productChk = (ExCheckBox)hoster.GetUserCtrlFromName("productChk");
                ProductSelection productSelection = new ProductSelection();
                productChk.SelectionLogic = productSelection;

            }
            else if (eSubReportType == eReportType.DateWiseProductCategoryWise)
            {
                // The category-first screen reads Register_PC_PG. Both checkboxes are then wired
                // exactly as in the group-first branch below.
                string xml = GuiDefinations.Default.XmlGuiString("Register_PC_PG");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }

                // Category and group checkboxes each get their own selection object. Both names
                // must exist in the definition, or the wiring cannot succeed.
                ExCheckBox productCategoryChk = (ExCheckBox)hoster.GetUserCtrlFromName("productCategoryChk");
                ProductCategorySelection productCategorySelection = new ProductCategorySelection();
                productCategoryChk.SelectionLogic = productCategorySelection;

                // The group checkbox is wired in the same way, with a separate
                // ProductGroupSelection instance.
                ExCheckBox productGroupChk = (ExCheckBox)hoster.GetUserCtrlFromName("productGroupChk");
                ProductGroupSelection productGroupSelection = new ProductGroupSelection();
                productGroupChk.SelectionLogic = productGroupSelection;

            }
            else if (eSubReportType == eReportType.DateWiseProductGroupWise)
            {
                // The group-first screen reads Register_PG_PC. The wiring that follows is the same
                // as in the category-first branch.
                string xml = GuiDefinations.Default.XmlGuiString("Register_PG_PC");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }

                // Same two checkboxes and selection types as the branch above. Only the definition
                // key differs between the two.
                ExCheckBox productCategoryChk = (ExCheckBox)hoster.GetUserCtrlFromName("productCategoryChk");
                ProductCategorySelection productCategorySelection = new ProductCategorySelection();
                productCategoryChk.SelectionLogic = productCategorySelection;

                // The group checkbox again gets a new ProductGroupSelection of its own.
                ExCheckBox productGroupChk = (ExCheckBox)hoster.GetUserCtrlFromName("productGroupChk");
                ProductGroupSelection productGroupSelection = new ProductGroupSelection();
                productGroupChk.SelectionLogic = productGroupSelection;

            }
            else if (eSubReportType == eReportType.DateWiseAgentWise)
            {
                // Builds the agent screen from the Register_Agent key.
                string xml = GuiDefinations.Default.XmlGuiString("Register_Agent");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }

                // agentChk must be an ExCheckBox in the agent definition, or the cast throws.
                ExCheckBox agentChk = (ExCheckBox)hoster.GetUserCtrlFromName("agentChk");
                AgentSelection agentSelection = new AgentSelection();
                agentChk.SelectionLogic = agentSelection;
            }
            else if (eSubReportType == eReportType.DateWiseLedgerWise)
            {
                // Builds the ledger screen from Register_Ledger.
                string xml = GuiDefinations.Default.XmlGuiString("Register_Ledger");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }

                // The ledger checkbox is given AllLedgerSelectionExceptParty, not the
                // PartySelection used on the party screens.
                ExCheckBox ledgerChk = (ExCheckBox)hoster.GetUserCtrlFromName("ledgerChk");
                AllLedgerSelectionExceptParty ledgerSelection = new AllLedgerSelectionExceptParty();
                ledgerChk.SelectionLogic = ledgerSelection;
            }
            else if (eSubReportType == eReportType.DateWiseTaxTypeWise)
            {
                // Builds the tax-type screen from Register_TaxType.
                string xml = GuiDefinations.Default.XmlGuiString("Register_TaxType");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }

                // The lookup and the assignment are done in one expression. The control name
                // taxtypeChk is all lowercase after tax, unlike the other checkbox names.
                TaxTypeSelection taxtypeSelection = new TaxTypeSelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("taxtypeChk")).SelectionLogic = taxtypeSelection;
            }
            else if (eSubReportType == eReportType.DateWiseUserWise || eSubReportType == eReportType.DateWiseUserWiseWithDetail)
            {
                // Both user-wise sub-types get the same screen here. They are told apart only
                // later, by the sub-report type passed to GetReportWorkerObj.
                string xml = GuiDefinations.Default.XmlGuiString("Register_Date_User");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }

                // Wires userChk with a new UserSelection for either user-wise sub-type.
                ExCheckBox userChk = (ExCheckBox)hoster.GetUserCtrlFromName("userChk");
                UserSelection userSelection = new UserSelection();
                userChk.SelectionLogic = userSelection;

            }

            #region New Register Reports

            else if (eSubReportType == eReportType.ProductWiseDateWise)
            {
                // Each branch from here follows one pattern: read the key named after the
                // sub-report type, build the controls, prune in return mode, then wire one
                // checkbox per dimension in the name.
                string xml = GuiDefinations.Default.XmlGuiString("Register_ProductWiseDateWise");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }
                // A single-dimension report, so only productChk is wired.
                ProductSelection productSelection = new ProductSelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("productChk")).SelectionLogic = productSelection;
            }

            else if (eSubReportType == eReportType.ProductWisePartyWise)
            {
                // A two-dimension report, so two checkboxes are wired below, one per dimension.
                string xml = GuiDefinations.Default.XmlGuiString("Register_ProductWisePartyWise");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }
                // The product dimension gets its own ProductSelection instance.
                ProductSelection productSelection = new ProductSelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("productChk")).SelectionLogic = productSelection;

                // The party dimension, wired the same way as on the date-wise party screen.
                ExCheckBox partyChk = (ExCheckBox)hoster.GetUserCtrlFromName("partyChk");
                PartySelection partySelection = new PartySelection();
                partyChk.SelectionLogic = partySelection;
            }
            else if (eSubReportType == eReportType.ProductWiseAgentWise)
            {
                // Product-by-agent screen; it wires productChk and agentChk.
                string xml = GuiDefinations.Default.XmlGuiString("Register_ProductWiseAgentWise");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }
                ProductSelection productSelection = new ProductSelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("productChk")).SelectionLogic = productSelection;

                // The agent dimension gets its own AgentSelection instance.
                ExCheckBox agentChk = (ExCheckBox)hoster.GetUserCtrlFromName("agentChk");
                AgentSelection agentSelection = new AgentSelection();
                agentChk.SelectionLogic = agentSelection;
            }
            else if (eSubReportType == eReportType.ProductGroupDateWise)
            {
                // Group-only screen; only productGroupChk is wired.
                string xml = GuiDefinations.Default.XmlGuiString("Register_ProductGroupDateWise");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }
                // Single-dimension wiring for productGroupChk.
                ProductGroupSelection productGroupSelection = new ProductGroupSelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("productGroupChk")).SelectionLogic = productGroupSelection;
            }
            else if (eSubReportType == eReportType.ProductGroupPartyGroupWise)
            {
                // Group-by-party-group screen; it needs both productGroupChk and partyGroupChk.
                string xml = GuiDefinations.Default.XmlGuiString("Register_ProductGroupPartyGroupWise");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }
                ProductGroupSelection productGroupSelection = new ProductGroupSelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("productGroupChk")).SelectionLogic = productGroupSelection;

                // The party-group dimension uses PartyGroupSelection, not PartySelection.
                PartyGroupSelection partyGroupSelection = new PartyGroupSelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("partyGroupChk")).SelectionLogic = partyGroupSelection;

            }
            else if (eSubReportType == eReportType.ProductGroupPartyCategoryWise)
            {
                // Group-by-party-category screen; it wires productGroupChk and partyCategoryChk.
                string xml = GuiDefinations.Default.XmlGuiString("Register_ProductGroupPartyCategoryWise");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }
                ProductGroupSelection productGroupSelection = new ProductGroupSelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("productGroupChk")).SelectionLogic = productGroupSelection;

                // The party-category dimension uses PartyCategorySelection.
                PartyCategorySelection partyCategoryselection = new PartyCategorySelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("partyCategoryChk")).SelectionLogic = partyCategoryselection;
            }
            else if (eSubReportType == eReportType.ProductCategoryDateWise)
            {
                // Category-only screen; only productCategoryChk is wired.
                string xml = GuiDefinations.Default.XmlGuiString("Register_ProductCategoryDateWise");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }
                ProductCategorySelection productCategorySelection = new ProductCategorySelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("productCategoryChk")).SelectionLogic = productCategorySelection;
            }
            else if (eSubReportType == eReportType.ProductCategoryPartyWise)
            {
                // This branch reads the PartyGroup key and wires partyGroupChk below. Its screen
                // therefore needs the partyGroupChk checkbox.
                string xml = GuiDefinations.Default.XmlGuiString("Register_ProductCategoryPartyGroupWise");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }
                // Category dimension for this screen.
                ProductCategorySelection productCategorySelection = new ProductCategorySelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("productCategoryChk")).SelectionLogic = productCategorySelection;

                // Party-group dimension, wired with PartyGroupSelection.
                PartyGroupSelection partyGroupSelection = new PartyGroupSelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("partyGroupChk")).SelectionLogic = partyGroupSelection;
            }
            else if (eSubReportType == eReportType.ProductCategoryPartyCategoryWise)
            {
                // Category-by-party-category screen.
                string xml = GuiDefinations.Default.XmlGuiString("Register_ProductCategoryPartyCategoryWise");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }
                ProductCategorySelection productCategorySelection = new ProductCategorySelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("productCategoryChk")).SelectionLogic = productCategorySelection;

                // Party-category dimension, wired with its own PartyCategorySelection.
                PartyCategorySelection partyCategorySelection = new PartyCategorySelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("partyCategoryChk")).SelectionLogic = partyCategorySelection;
            }
            else if (eSubReportType == eReportType.PartyWiseDateWise)
            {
                // Party-only screen; only partyChk is wired.
                string xml = GuiDefinations.Default.XmlGuiString("Register_PartyWiseDateWise");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }
                PartySelection partySelection = new PartySelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("partyChk")).SelectionLogic = partySelection;
            }
            else if (eSubReportType == eReportType.PartyWiseProductWise)
            {
                // Party-by-product screen; partyChk is wired first, then productChk.
                string xml = GuiDefinations.Default.XmlGuiString("Register_PartyWiseProductWise");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }
                PartySelection partySelection = new PartySelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("partyChk")).SelectionLogic = partySelection;

                ProductSelection productSelection = new ProductSelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("productChk")).SelectionLogic = productSelection;
            }
            else if (eSubReportType == eReportType.PartyWiseProductGroupWise)
            {
                // Party-by-product-group screen.
                string xml = GuiDefinations.Default.XmlGuiString("Register_PartyWiseProductGroupWise");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }
                PartySelection partySelection = new PartySelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("partyChk")).SelectionLogic = partySelection;

                ProductGroupSelection productGroupSelection = new ProductGroupSelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("productGroupChk")).SelectionLogic = productGroupSelection;
            }
            else if (eSubReportType == eReportType.PartyWiseProductCategoryWise)
            {
                // Party-by-product-category screen.
                string xml = GuiDefinations.Default.XmlGuiString("Register_PartyWiseProductCategoryWise");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }
                PartySelection partySelection = new PartySelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("partyChk")).SelectionLogic = partySelection;

                ProductCategorySelection productCategorySelection = new ProductCategorySelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("productCategoryChk")).SelectionLogic = productCategorySelection;
            }
            else if (eSubReportType == eReportType.PartyWiseAgentWise)
            {
                // Party-by-agent screen.
                string xml = GuiDefinations.Default.XmlGuiString("Register_PartyWiseAgentWise");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }
                PartySelection partySelection = new PartySelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("partyChk")).SelectionLogic = partySelection;

                AgentSelection agentSelection = new AgentSelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("agentChk")).SelectionLogic = agentSelection;
            }
            else if (eSubReportType == eReportType.PartyGroupWiseDateWise)
            {
                // Party-group-only screen.
                string xml = GuiDefinations.Default.XmlGuiString("Register_PartyGroupDateWise");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }
                PartyGroupSelection partyGroupSelection = new PartyGroupSelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("partyGroupChk")).SelectionLogic = partyGroupSelection;
            }
            else if (eSubReportType == eReportType.PartyGroupWiseProductGroupWise)
            {
                // Party-group-by-product-group screen.
                string xml = GuiDefinations.Default.XmlGuiString("Register_PartyGroupProductGroupWise");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }
                PartyGroupSelection partyGroupSelection = new PartyGroupSelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("partyGroupChk")).SelectionLogic = partyGroupSelection;

                ProductGroupSelection productGroupSelection = new ProductGroupSelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("productGroupChk")).SelectionLogic = productGroupSelection;
            }
            else if (eSubReportType == eReportType.PartyGroupWiseProductCategoryWise)
            {
                // Party-group-by-product-category screen.
                string xml = GuiDefinations.Default.XmlGuiString("Register_PartyGroupProductCategoryWise");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }
                PartyGroupSelection partyGroupSelection = new PartyGroupSelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("partyGroupChk")).SelectionLogic = partyGroupSelection;

                ProductCategorySelection productCategorySelection = new ProductCategorySelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("productCategoryChk")).SelectionLogic = productCategorySelection;
            }
            else if (eSubReportType == eReportType.PartyWiseCategoryWise)
            {
                // The PartyWiseCategoryWise sub-type is mapped to the PartyCategoryDateWise
                // definition. The enum name and the key differ, so the key string is the only link
                // between them.
                string xml = GuiDefinations.Default.XmlGuiString("Register_PartyCategoryDateWise");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }
                PartyCategorySelection partyCategorySelection = new PartyCategorySelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("partyCategoryChk")).SelectionLogic = partyCategorySelection;
            }
            else if (eSubReportType == eReportType.PartyWiseCategoryWiseProductCategoryWise)
            {
                // Party-category-by-product-category screen.
                string xml = GuiDefinations.Default.XmlGuiString("Register_PartyCategoryProductCategoryWise");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }
                PartyCategorySelection partyCategorySelection = new PartyCategorySelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("partyCategoryChk")).SelectionLogic = partyCategorySelection;

                ProductCategorySelection productCategorySelection = new ProductCategorySelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("productCategoryChk")).SelectionLogic = productCategorySelection;
            }
            else if (eSubReportType == eReportType.PartyWiseCategoryWiseProductGroupWise)
            {
                // Party-category-by-product-group screen.
                string xml = GuiDefinations.Default.XmlGuiString("Register_PartyCategoryProductGroupWise");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }
                PartyCategorySelection partyCategorySelection = new PartyCategorySelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("partyCategoryChk")).SelectionLogic = partyCategorySelection;

                ProductGroupSelection productGroupSelection = new ProductGroupSelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("productGroupChk")).SelectionLogic = productGroupSelection;
            }
            else if(eSubReportType == eReportType.AgentWiseDateWise)
            {
                // Agent-only screen; only agentChk is wired.
                string xml = GuiDefinations.Default.XmlGuiString("Register_AgentDateWise");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }
                AgentSelection agentSelection = new AgentSelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("agentChk")).SelectionLogic = agentSelection;
            }
            else if (eSubReportType == eReportType.AgentWisePartyWise)
            {
                // Agent-by-party screen; agentChk is wired first, then partyChk.
                string xml = GuiDefinations.Default.XmlGuiString("Register_AgentPartyWise");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }
                AgentSelection agentSelection = new AgentSelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("agentChk")).SelectionLogic = agentSelection;

                PartySelection partySelection= new PartySelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("partyChk")).SelectionLogic = partySelection;
            }
            else if (eSubReportType == eReportType.AgentWiseProductWise)
            {
                // Agent-by-product screen; agentChk is wired first, then productChk.
                string xml = GuiDefinations.Default.XmlGuiString("Register_AgentProductWise");
                hoster.CreateUserCtrlFromXmlDefination(xml);

                if (_isReturnReport)
                {
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");
                }
                AgentSelection agentSelection = new AgentSelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("agentChk")).SelectionLogic = agentSelection;

                ProductSelection productSelection = new ProductSelection();
                ((ExCheckBox)hoster.GetUserCtrlFromName("productChk")).SelectionLogic = productSelection;
            }
            #endregion

            // For a sub-report type that no branch matches, the returned hoster never had a
            // definition loaded into it.
            return hoster;
        }

        #endregion

        #region GetReportWorkerObj

        /// <summary>
        /// Expects the hoster built by GetSelectionHoster for the same sub-report type, since it
        /// looks up controls by name on it. It chooses a parameter setter per sub-report type and
        /// returns a ReportWorkerBase that combines settings, the Crystal report creator and that
        /// setter.
        /// </summary>
        public IReportWorker GetReportWorkerObj(eMainReportType mainReportType, eReportType subReportType, ICompanySettings settings, WELMERIO.Shared.SQLClient.DBH dbh, WELMERIO.Report.ReportCtrls.SelectionHoster hoster)
        {
            // Stays null if no case matches. In that case the null is what ReportWorkerBase
            // receives.
            ICrystalReportParam crystalParam = null;
            // The creator is given the hoster, so it is built from the same screen the user filled
            // in.
            CrystalReportCreator crCreator = new CrystalReportCreator(mainReportType, subReportType, hoster);
            // These four lookups run for every sub-report type, not only for the document-number
            // ones. A control with one of these names but a different type throws
            // InvalidCastException here.
            ExMultipleChoiceBox summTotalChoice = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("SummaryTotal");
            // The document-number cases read this control's Value below. The DocNo definitions
            // must therefore include a multiple-choice control named DSummary.
            ExMultipleChoiceBox DSummChoice = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");
            ExCheckBox DocPATermDetail = (ExCheckBox)hoster.GetUserCtrlFromName("DocPaTermDetail");
            // The document-number cases read this control's SelectedValue below. The DocNo
            // definitions must therefore include a checkbox named DocTermPaSumm.
            ExCheckBox DocTermPASumm = (ExCheckBox)hoster.GetUserCtrlFromName("DocTermPaSumm");


            // Most cases only construct a setter and leave its report flags at whatever the setter
            // sets itself. Only the party-wise and document-number cases set the flags here.
            switch (subReportType)
            {
                // The date-wise party report is always run as a custom-object Crystal report,
                // never as a data-table report.
                case eReportType.DateWisePartyWise:
                    crystalParam = new DateWisePartyWiseParamSetter(mainReportType, subReportType, settings, dbh);
                    crystalParam.IsCustomObjReportWithCrystal = true;
                    crystalParam.IsDataTableReport = false;
                    break;
                // Summary mode with the term checkbox ticked turns the custom-object Crystal path
                // off. For example, DSummary "S" and DocTermPaSumm "Checked" give false for both
                // flags; "D" with "Checked" gives custom-object true.
                case eReportType.DocNoWise:
                    crystalParam = new RegisterDocNoWiseParamSetter(mainReportType, settings, subReportType, dbh);
                    // ToLower makes the choice check case-insensitive, so "S" and "s" both count.
                    // The checkbox value, though, is compared exactly against "Checked".
                    if (DSummChoice.Value.ToLower() == "s" && DocTermPASumm.SelectedValue == "Checked")
                    {
                        crystalParam.IsCustomObjReportWithCrystal = false;
                        crystalParam.IsDataTableReport = false;
                    }
                    else
                    {
                        crystalParam.IsCustomObjReportWithCrystal = true;
                        crystalParam.IsDataTableReport = false;
                    }
                    break;
                // Uses the same setter type and the same flag logic as DocNoWise. The sub-report
                // type passed to the setter is what separates return from normal.
                case eReportType.ReturnDocNoWise:
                    crystalParam = new RegisterDocNoWiseParamSetter(mainReportType, settings, subReportType, dbh);
                    if (DSummChoice.Value.ToLower() == "s" && DocTermPASumm.SelectedValue == "Checked")
                    {
                        crystalParam.IsCustomObjReportWithCrystal = false;
                        crystalParam.IsDataTableReport = false;
                    }
                    else
                    {
                        crystalParam.IsCustomObjReportWithCrystal = true;
                        crystalParam.IsDataTableReport = false;
                    }
                    break;
                // From here on, each case only builds its setter and leaves the flags to the
                // setter's defaults.
                case eReportType.DateWiseProductWise:
                    crystalParam = new DateWiseProductParamSetter(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.DateWiseProductCategoryWise:
                    crystalParam = new DateWiseProductCategoryParamSetter(mainReportType, subReportType, settings, dbh);
                    break;

                case eReportType.DateWiseProductGroupWise:
                    crystalParam = new DateWiseProductGroupParamSetter(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.DateWiseAgentWise:
                    crystalParam = new DateWiseAgentParamSetter(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.DateWiseLedgerWise:
                    crystalParam = new DateWiseLedgerParamSetter(mainReportType, subReportType, settings, dbh);
                    break;
                // The tax-type setter receives only the main type and settings. Unlike the cases
                // around it, it gets no sub-report type and no database handle.
                case eReportType.DateWiseTaxTypeWise:
                    crystalParam = new DateWiseTaxTypeWiseParamSetter(mainReportType, settings);
                    break;
                // The plain and with-detail user-wise reports share this setter class. The case at
                // the end of the switch builds the same class, so the sub-report type argument is
                // the only thing that tells them apart.
                case eReportType.DateWiseUserWise:
                    crystalParam = new DateWiseUserWiseParamSetter(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.ProductWiseDateWise:
                    crystalParam = new ProductWiseDateWise(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.ProductWisePartyWise:
                    crystalParam = new ProductWisePartyWise(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.ProductWiseAgentWise:
                    crystalParam = new ProductWiseAgentWise(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.ProductGroupDateWise:
                    crystalParam = new ProductGroupDateWise(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.ProductGroupPartyGroupWise:
                    crystalParam = new ProductGroupPartyGroup(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.ProductGroupPartyCategoryWise:
                    crystalParam = new ProductGroupPartyCategory(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.ProductCategoryDateWise:
                    crystalParam = new ProductCategoryDateWise(mainReportType, subReportType, settings, dbh);
                    break;
                // This sub-report type is built with the ProductCategoryPartyGroup class, which
                // matches the party-group screen wired for it in GetSelectionHoster.
                case eReportType.ProductCategoryPartyWise:
                    crystalParam = new ProductCategoryPartyGroup(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.ProductCategoryPartyCategoryWise:
                    crystalParam = new ProductCategoryPartyCategory(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.PartyWiseDateWise:
                    crystalParam = new PartyWiseDateWiseParamSetter(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.PartyWiseProductWise:
                    crystalParam = new PartyWiseProductWiseParamSetter(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.PartyWiseProductGroupWise:
                    crystalParam = new PartyWiseProductGroupWiseParamSetter(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.PartyWiseProductCategoryWise:
                    crystalParam = new PartyWiseProductCategoryWiseParamSetter(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.PartyWiseAgentWise:
                    crystalParam = new PartyWiseAgentWiseParamSetter(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.PartyGroupWiseDateWise:
                    crystalParam = new PartyGroupDateWiseParamSetter(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.PartyGroupWiseProductCategoryWise:
                    crystalParam = new PartyGroupProductCategoryWiseParamSetter(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.PartyGroupWiseProductGroupWise:
                    crystalParam = new PartyGroupProductGroupWiseParamSetter(mainReportType, subReportType, settings, dbh);
                    break;
                // The three party-category sub-types are named PartyWiseCategoryWise... in the
                // enum, but they map to the PartyCategory setter classes.
                case eReportType.PartyWiseCategoryWise:
                    crystalParam = new PartyCategoryDateWiseParamSetter(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.PartyWiseCategoryWiseProductCategoryWise:
                    crystalParam = new PartyCategoryProductCategoryWiseParamSetter(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.PartyWiseCategoryWiseProductGroupWise:
                    crystalParam = new PartyCategoryProductGroupWiseParamSetter(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.AgentWiseDateWise:
                    crystalParam = new AgentWiseDateWiseParamSetter(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.AgentWisePartyWise:
                    crystalParam = new AgentPartyWiseParamSetter(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.AgentWiseProductWise:
                    crystalParam = new AgentProductWiseParamSetter(mainReportType, subReportType, settings, dbh);
                    break;
                // Same setter as DateWiseUserWise; the detail variant differs only by the
                // sub-report type it passes in.
                case eReportType.DateWiseUserWiseWithDetail:
                    crystalParam = new DateWiseUserWiseParamSetter(mainReportType, subReportType, settings, dbh);
                    break;

            }

            // The worker gets the same settings as the setter, plus the creator that holds the
            // hoster.
            return new ReportWorkerBase(settings, crCreator, crystalParam);
        }

        #endregion

        #region GetResourceTextFile

        /// <summary>
        /// Reads one embedded resource as text, taking the resource path from this class's
        /// namespace and the GuiXml folder. If no resource has that name, GetManifestResourceStream
        /// returns null and the StreamReader constructor then throws ArgumentNullException. That
        /// exception escapes to Initialize and stops registration.
        /// </summary>
        private string GetResourceTextFile(string filename)
        {
            string ns = typeof(ReportService).Namespace;
            // Drops the last namespace segment. For
            // "WELMERIO.Report.SalePurchaseRegisters.Services" this leaves
            // "WELMERIO.Report.SalePurchaseRegisters", so "Register_Party.xml" is looked up as
            // "WELMERIO.Report.SalePurchaseRegisters.GuiXml.Register_Party.xml".
            ns = ns.Substring(0, ns.LastIndexOf('.'));

            // Overwritten by ReadToEnd whenever the read succeeds. The empty value is never
            // returned, because a failed read throws instead.
            string result = string.Empty;
            // Resource names are case-sensitive. The filename must match the embedded file name
            // exactly, extension included.
            string resourceName = ns + ".GuiXml." + filename;

            // Both using statements dispose their objects after the read, and disposing the reader
            // also closes the stream. The assembly searched is the one that defines the runtime
            // type of this object.
            using (var stream = this.GetType().Assembly.GetManifestResourceStream(resourceName))
            using (var reader = new System.IO.StreamReader(stream))
            {
                // Reads the whole file into a string. StreamReader picks the text encoding from a
                // byte-order mark if there is one, and otherwise uses UTF-8.
                result = reader.ReadToEnd();
            }
            // Returns the XML text unparsed. Parsing happens later, when a hoster builds controls
            // from it.
            return result;
        }
        #endregion

    }
}
