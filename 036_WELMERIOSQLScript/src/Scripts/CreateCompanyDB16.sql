-- CreateCompanyDB16: the default rows of a new company (DB version 16). CreateCompanyDialog runs this
-- after DBVer16Default (CompanyTemplate.GetScript), inside the new company database, one GO batch at a
-- time; afterwards the dialog itself inserts the Settings rows IS_JAN_DEC_FINANCIAL_YEAR,
-- CURRENT_FINANCIAL_YEAR, COMPANY_NAME, COMPANY_ALIAS, COMPANY_ID, WELMERIO_EDITION and CREATE_DATE,
-- so none of those keys is written here. No Location row: location 0 / NULL is the default store
-- (setting DEFAULT_STORE_LOCATION_NAME), Location holds the further stores.
INSERT INTO Settings (vKey, vUserID, vValue) VALUES (N'APP_SHORT_NAME', N'', N'WELMERIO')
INSERT INTO Settings (vKey, vUserID, vValue) VALUES (N'DB_VER', N'', N'16')
INSERT INTO Settings (vKey, vUserID, vValue) VALUES (N'DB_UPDATE', N'', N'0')
INSERT INTO Settings (vKey, vUserID, vValue) VALUES (N'ROUND_OFF_LEDGER_ID', N'', N'1')
INSERT INTO Settings (vKey, vUserID, vValue) VALUES (N'DEFAULT_PURCHASE_LEDGER_ID', N'', N'4')
INSERT INTO Settings (vKey, vUserID, vValue) VALUES (N'DEFAULT_SALE_LEDGER_ID', N'', N'5')
INSERT INTO Settings (vKey, vUserID, vValue) VALUES (N'IGST_LEDGER_ID', N'', N'8')
INSERT INTO Settings (vKey, vUserID, vValue) VALUES (N'CGST_LEDGER_ID', N'', N'9')
INSERT INTO Settings (vKey, vUserID, vValue) VALUES (N'SGST_LEDGER_ID', N'', N'10')
INSERT INTO Settings (vKey, vUserID, vValue) VALUES (N'CESS_LEDGER_ID', N'', N'11')
GO
SET IDENTITY_INSERT [dbo].[LedgerType] ON
INSERT INTO LedgerType (iLedgerTypeID, vTypeName, vGroupName, vLedgerNature, cFinalAccountID, vDrCr, iShortIndex) VALUES (1, N'Capital', N'Capital Account', N'Capital Account', N'B', N'Cr', 1)
INSERT INTO LedgerType (iLedgerTypeID, vTypeName, vGroupName, vLedgerNature, cFinalAccountID, vDrCr, iShortIndex) VALUES (2, N'Cash', N'Current Assets', N'Cash in Hand', N'B', N'Dr', 2)
INSERT INTO LedgerType (iLedgerTypeID, vTypeName, vGroupName, vLedgerNature, cFinalAccountID, vDrCr, iShortIndex) VALUES (3, N'Bank', N'Current Assets', N'Cash at Bank', N'B', N'Dr', 3)
INSERT INTO LedgerType (iLedgerTypeID, vTypeName, vGroupName, vLedgerNature, cFinalAccountID, vDrCr, iShortIndex) VALUES (4, N'Debtor', N'Current Assets', N'Sundry Debtors', N'B', N'Dr', 4)
INSERT INTO LedgerType (iLedgerTypeID, vTypeName, vGroupName, vLedgerNature, cFinalAccountID, vDrCr, iShortIndex) VALUES (5, N'Creditor', N'Current Liabilities', N'Sundry Creditors', N'B', N'Cr', 5)
INSERT INTO LedgerType (iLedgerTypeID, vTypeName, vGroupName, vLedgerNature, cFinalAccountID, vDrCr, iShortIndex) VALUES (6, N'Purchases', N'Purchase Accounts', N'Purchases', N'T', N'Dr', 6)
INSERT INTO LedgerType (iLedgerTypeID, vTypeName, vGroupName, vLedgerNature, cFinalAccountID, vDrCr, iShortIndex) VALUES (7, N'Sales', N'Sales Accounts', N'Sales', N'T', N'Cr', 7)
INSERT INTO LedgerType (iLedgerTypeID, vTypeName, vGroupName, vLedgerNature, cFinalAccountID, vDrCr, iShortIndex) VALUES (8, N'Direct Expense', N'Direct Expenses', N'Direct Expenses', N'T', N'Dr', 8)
INSERT INTO LedgerType (iLedgerTypeID, vTypeName, vGroupName, vLedgerNature, cFinalAccountID, vDrCr, iShortIndex) VALUES (9, N'Direct Income', N'Direct Incomes', N'Direct Incomes', N'T', N'Cr', 9)
INSERT INTO LedgerType (iLedgerTypeID, vTypeName, vGroupName, vLedgerNature, cFinalAccountID, vDrCr, iShortIndex) VALUES (10, N'Indirect Expense', N'Indirect Expenses', N'Indirect Expenses', N'P', N'Dr', 10)
INSERT INTO LedgerType (iLedgerTypeID, vTypeName, vGroupName, vLedgerNature, cFinalAccountID, vDrCr, iShortIndex) VALUES (11, N'Indirect Income', N'Indirect Incomes', N'Indirect Incomes', N'P', N'Cr', 11)
INSERT INTO LedgerType (iLedgerTypeID, vTypeName, vGroupName, vLedgerNature, cFinalAccountID, vDrCr, iShortIndex) VALUES (12, N'Discount Allowed', N'Indirect Expenses', N'Discount Allowed', N'P', N'Dr', 12)
INSERT INTO LedgerType (iLedgerTypeID, vTypeName, vGroupName, vLedgerNature, cFinalAccountID, vDrCr, iShortIndex) VALUES (13, N'Discount Received', N'Indirect Incomes', N'Discount Received', N'P', N'Cr', 13)
INSERT INTO LedgerType (iLedgerTypeID, vTypeName, vGroupName, vLedgerNature, cFinalAccountID, vDrCr, iShortIndex) VALUES (14, N'Duties & Taxes', N'Current Liabilities', N'Duties & Taxes', N'B', N'Cr', 14)
INSERT INTO LedgerType (iLedgerTypeID, vTypeName, vGroupName, vLedgerNature, cFinalAccountID, vDrCr, iShortIndex) VALUES (15, N'Integrated Tax', N'Duties & Taxes', N'Integrated Tax', N'B', N'Cr', 15)
INSERT INTO LedgerType (iLedgerTypeID, vTypeName, vGroupName, vLedgerNature, cFinalAccountID, vDrCr, iShortIndex) VALUES (16, N'Central Tax', N'Duties & Taxes', N'Central Tax', N'B', N'Cr', 16)
INSERT INTO LedgerType (iLedgerTypeID, vTypeName, vGroupName, vLedgerNature, cFinalAccountID, vDrCr, iShortIndex) VALUES (17, N'State / UT Tax', N'Duties & Taxes', N'State / UT Tax', N'B', N'Cr', 17)
INSERT INTO LedgerType (iLedgerTypeID, vTypeName, vGroupName, vLedgerNature, cFinalAccountID, vDrCr, iShortIndex) VALUES (18, N'Cess', N'Duties & Taxes', N'Cess', N'B', N'Cr', 18)
INSERT INTO LedgerType (iLedgerTypeID, vTypeName, vGroupName, vLedgerNature, cFinalAccountID, vDrCr, iShortIndex) VALUES (19, N'Input VAT', N'Duties & Taxes', N'Input VAT', N'B', N'Dr', 19)
INSERT INTO LedgerType (iLedgerTypeID, vTypeName, vGroupName, vLedgerNature, cFinalAccountID, vDrCr, iShortIndex) VALUES (20, N'Output VAT', N'Duties & Taxes', N'Output VAT', N'B', N'Cr', 20)
INSERT INTO LedgerType (iLedgerTypeID, vTypeName, vGroupName, vLedgerNature, cFinalAccountID, vDrCr, iShortIndex) VALUES (21, N'Fixed Asset', N'Fixed Assets', N'Fixed Assets', N'B', N'Dr', 21)
INSERT INTO LedgerType (iLedgerTypeID, vTypeName, vGroupName, vLedgerNature, cFinalAccountID, vDrCr, iShortIndex) VALUES (22, N'Loan', N'Loans (Liability)', N'Loans (Liability)', N'B', N'Cr', 22)
INSERT INTO LedgerType (iLedgerTypeID, vTypeName, vGroupName, vLedgerNature, cFinalAccountID, vDrCr, iShortIndex) VALUES (23, N'Stock', N'Current Assets', N'Stock', N'B', N'Dr', 23)
SET IDENTITY_INSERT [dbo].[LedgerType] OFF
GO
SET IDENTITY_INSERT [dbo].[GLedger] ON
INSERT INTO GLedger (iLedgerID, vLedgerName, iLedgerTypeID, dOpening, dBalance, bolSuspend, bolIsAgent, bolCostCenterEnabled) VALUES (1, N'Round Off', 10, 0, 0, 0, 0, 0)
INSERT INTO GLedger (iLedgerID, vLedgerName, iLedgerTypeID, dOpening, dBalance, bolSuspend, bolIsAgent, bolCostCenterEnabled) VALUES (2, N'Cash', 2, 0, 0, 0, 0, 0)
INSERT INTO GLedger (iLedgerID, vLedgerName, iLedgerTypeID, dOpening, dBalance, bolSuspend, bolIsAgent, bolCostCenterEnabled) VALUES (3, N'Capital Account', 1, 0, 0, 0, 0, 0)
INSERT INTO GLedger (iLedgerID, vLedgerName, iLedgerTypeID, dOpening, dBalance, bolSuspend, bolIsAgent, bolCostCenterEnabled) VALUES (4, N'Purchase', 6, 0, 0, 0, 0, 0)
INSERT INTO GLedger (iLedgerID, vLedgerName, iLedgerTypeID, dOpening, dBalance, bolSuspend, bolIsAgent, bolCostCenterEnabled) VALUES (5, N'Sale', 7, 0, 0, 0, 0, 0)
INSERT INTO GLedger (iLedgerID, vLedgerName, iLedgerTypeID, dOpening, dBalance, bolSuspend, bolIsAgent, bolCostCenterEnabled) VALUES (6, N'Discount Allowed', 12, 0, 0, 0, 0, 0)
INSERT INTO GLedger (iLedgerID, vLedgerName, iLedgerTypeID, dOpening, dBalance, bolSuspend, bolIsAgent, bolCostCenterEnabled) VALUES (7, N'Discount Received', 13, 0, 0, 0, 0, 0)
INSERT INTO GLedger (iLedgerID, vLedgerName, iLedgerTypeID, dOpening, dBalance, bolSuspend, bolIsAgent, bolCostCenterEnabled) VALUES (8, N'IGST', 15, 0, 0, 0, 0, 0)
INSERT INTO GLedger (iLedgerID, vLedgerName, iLedgerTypeID, dOpening, dBalance, bolSuspend, bolIsAgent, bolCostCenterEnabled) VALUES (9, N'CGST', 16, 0, 0, 0, 0, 0)
INSERT INTO GLedger (iLedgerID, vLedgerName, iLedgerTypeID, dOpening, dBalance, bolSuspend, bolIsAgent, bolCostCenterEnabled) VALUES (10, N'SGST', 17, 0, 0, 0, 0, 0)
INSERT INTO GLedger (iLedgerID, vLedgerName, iLedgerTypeID, dOpening, dBalance, bolSuspend, bolIsAgent, bolCostCenterEnabled) VALUES (11, N'Cess', 18, 0, 0, 0, 0, 0)
SET IDENTITY_INSERT [dbo].[GLedger] OFF
GO
INSERT INTO Users (vUserID, vUserName, bolAdmin, bolEnabled) VALUES (N'Administrator', N'Administrator', 1, 1)
GO
SET IDENTITY_INSERT [dbo].[Units] ON
INSERT INTO Units (iUnitCode, vUnitName) VALUES (1, N'Nos')
INSERT INTO Units (iUnitCode, vUnitName) VALUES (2, N'Kg')
INSERT INTO Units (iUnitCode, vUnitName) VALUES (3, N'Ltr')
INSERT INTO Units (iUnitCode, vUnitName) VALUES (4, N'Mtr')
INSERT INTO Units (iUnitCode, vUnitName) VALUES (5, N'Box')
SET IDENTITY_INSERT [dbo].[Units] OFF
SET IDENTITY_INSERT [dbo].[PGroup] ON
INSERT INTO PGroup (iPGroupCode, vPGroupName, bolPurchase, bolSale, bolFormula) VALUES (1, N'General', 1, 1, 0)
SET IDENTITY_INSERT [dbo].[PGroup] OFF
SET IDENTITY_INSERT [dbo].[SGroup] ON
INSERT INTO SGroup (iSGroupCode, vSGroupName) VALUES (1, N'General')
SET IDENTITY_INSERT [dbo].[SGroup] OFF
GO
INSERT INTO TaxTypes (iTaxTypeID, vTaxType, bolInputOutput, vTag1) VALUES (1004, N'IGST Output', 1, N'GST')
INSERT INTO TaxTypes (iTaxTypeID, vTaxType, bolInputOutput, vTag1) VALUES (1005, N'CGST Output', 1, N'GST')
INSERT INTO TaxTypes (iTaxTypeID, vTaxType, bolInputOutput, vTag1) VALUES (1006, N'SGST Output', 1, N'GST')
INSERT INTO TaxTypes (iTaxTypeID, vTaxType, bolInputOutput, vTag1) VALUES (1007, N'Cess Output', 1, N'GST')
INSERT INTO TaxTypes (iTaxTypeID, vTaxType, bolInputOutput, vTag1) VALUES (1000, N'IGST Input', 0, N'GST')
INSERT INTO TaxTypes (iTaxTypeID, vTaxType, bolInputOutput, vTag1) VALUES (1001, N'CGST Input', 0, N'GST')
INSERT INTO TaxTypes (iTaxTypeID, vTaxType, bolInputOutput, vTag1) VALUES (1002, N'SGST Input', 0, N'GST')
INSERT INTO TaxTypes (iTaxTypeID, vTaxType, bolInputOutput, vTag1) VALUES (1003, N'Cess Input', 0, N'GST')
GO
INSERT INTO TempleteDataType (iDataTypeID, vDataTypeName) VALUES (1, N'Text')
INSERT INTO TempleteDataType (iDataTypeID, vDataTypeName) VALUES (2, N'Number')
INSERT INTO TempleteDataType (iDataTypeID, vDataTypeName) VALUES (3, N'Date')
INSERT INTO TempleteDataType (iDataTypeID, vDataTypeName) VALUES (4, N'List')
GO
SET IDENTITY_INSERT [dbo].[Country] ON
INSERT INTO Country (iCountryID, vCountryName) VALUES (1, N'India')
SET IDENTITY_INSERT [dbo].[Country] OFF
GO
SET IDENTITY_INSERT [dbo].[Province] ON
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (1, 1, N'Jammu and Kashmir', N'01')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (2, 1, N'Himachal Pradesh', N'02')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (3, 1, N'Punjab', N'03')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (4, 1, N'Chandigarh', N'04')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (5, 1, N'Uttarakhand', N'05')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (6, 1, N'Haryana', N'06')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (7, 1, N'Delhi', N'07')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (8, 1, N'Rajasthan', N'08')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (9, 1, N'Uttar Pradesh', N'09')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (10, 1, N'Bihar', N'10')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (11, 1, N'Sikkim', N'11')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (12, 1, N'Arunachal Pradesh', N'12')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (13, 1, N'Nagaland', N'13')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (14, 1, N'Manipur', N'14')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (15, 1, N'Mizoram', N'15')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (16, 1, N'Tripura', N'16')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (17, 1, N'Meghalaya', N'17')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (18, 1, N'Assam', N'18')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (19, 1, N'West Bengal', N'19')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (20, 1, N'Jharkhand', N'20')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (21, 1, N'Odisha', N'21')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (22, 1, N'Chhattisgarh', N'22')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (23, 1, N'Madhya Pradesh', N'23')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (24, 1, N'Gujarat', N'24')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (25, 1, N'Dadra and Nagar Haveli and Daman and Diu', N'26')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (26, 1, N'Maharashtra', N'27')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (27, 1, N'Karnataka', N'29')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (28, 1, N'Goa', N'30')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (29, 1, N'Lakshadweep', N'31')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (30, 1, N'Kerala', N'32')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (31, 1, N'Tamil Nadu', N'33')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (32, 1, N'Puducherry', N'34')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (33, 1, N'Andaman and Nicobar Islands', N'35')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (34, 1, N'Telangana', N'36')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (35, 1, N'Andhra Pradesh', N'37')
INSERT INTO Province (iProvinceID, iCountryID, vProvinceName, vGovtID) VALUES (36, 1, N'Ladakh', N'38')
SET IDENTITY_INSERT [dbo].[Province] OFF
GO
INSERT INTO ProvinceTaxType (iProvinceID, iTaxTypeID)
SELECT P.iProvinceID, T.iTaxTypeID FROM Province AS P CROSS JOIN TaxTypes AS T
GO
