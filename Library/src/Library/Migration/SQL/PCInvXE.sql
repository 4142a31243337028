-- Schema of the invoicing database (PCInvXE.vdb4): tables, views, stored procedures and the rows the code needs.
-- Batches are separated by lines holding only GO. Each area keeps its objects under its own heading.


-- ==== Core ====




-- ==== Settings ====
CREATE TABLE tblSettings (
    Settings_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Company_Name VARCHAR(100) NOT NULL DEFAULT '',
    Customer_Prefix VARCHAR(20) NOT NULL DEFAULT '',
    Next_Customer_Number INT NOT NULL DEFAULT 1,
    CreditNote_Prefix VARCHAR(20) NOT NULL DEFAULT '',
    Next_CreditNote_Number INT NOT NULL DEFAULT 1,
    Tax_shipping BIT NOT NULL DEFAULT 0,
    Tax_Shipping_Tax2 BIT NOT NULL DEFAULT 0,
    Apply_Tax2_Tax1 BIT NOT NULL DEFAULT 0,
    Product_Tax_1_Default BIT NOT NULL DEFAULT 0,
    Product_Tax_2_Default BIT NOT NULL DEFAULT 0,
    Disable_Product_Combo BIT NOT NULL DEFAULT 0,
    Email_Custom_Server BIT NOT NULL DEFAULT 0,
    Invoice_Email_Server VARCHAR(100) NOT NULL DEFAULT '',
    Invoice_Email_Port INT NOT NULL DEFAULT 25,
    Email_Username VARCHAR(100) NOT NULL DEFAULT '',
    Email_Password VARCHAR(100) NOT NULL DEFAULT '',
    SMTP_SSL BIT NOT NULL DEFAULT 0,
    Email_CC_Myself BIT NOT NULL DEFAULT 0,
    Invoice_Email_From VARCHAR(100) NOT NULL DEFAULT '',
    Invoice_Email_Subject VARCHAR(200) NOT NULL DEFAULT '',
    Invoice_Email_Body TEXT NOT NULL DEFAULT '',
    Quote_Email_Subject VARCHAR(200) NOT NULL DEFAULT '',
    Quote_Email_Body TEXT NOT NULL DEFAULT ''
)
GO
INSERT INTO tblSettings (Settings_ID, Customer_Prefix, CreditNote_Prefix, Invoice_Email_Subject, Invoice_Email_Body, Quote_Email_Subject, Quote_Email_Body)
VALUES (1, 'C', 'CN', 'Invoice {Invoice_Number}',
'<BODY scroll=auto><P>Dear {Customer_Name},</P><P>Attached you will find Invoice&nbsp;{Invoice_Number}.</P><P>Balance Due: {Balance_Due}<BR>Date Due: {Date_Due}</P><P>Thank You</P></BODY>',
'Quote {Quote_Number}',
'<BODY scroll=auto><P>Dear {Customer_Name},</P><P>Attached you will find Quote&nbsp;{Quote_Number}.</P><P>Total: {Balance_Due}<BR>Valid Until: {Date_Due}</P><P>Thank You</P></BODY>')
GO
CREATE PROCEDURE sp_Settings_Select AS
SELECT * FROM tblSettings WHERE Settings_ID = 1
GO
CREATE PROCEDURE sp_Settings_Update @Company_Name VARCHAR(100), @Customer_Prefix VARCHAR(20), @Next_Customer_Number INT, @CreditNote_Prefix VARCHAR(20), @Next_CreditNote_Number INT, @Tax_shipping BIT, @Tax_Shipping_Tax2 BIT, @Apply_Tax2_Tax1 BIT, @Product_Tax_1_Default BIT, @Product_Tax_2_Default BIT, @Disable_Product_Combo BIT, @Email_Custom_Server BIT, @Invoice_Email_Server VARCHAR(100), @Invoice_Email_Port INT, @Email_Username VARCHAR(100), @Email_Password VARCHAR(100), @SMTP_SSL BIT, @Email_CC_Myself BIT, @Invoice_Email_From VARCHAR(100), @Invoice_Email_Subject VARCHAR(200), @Invoice_Email_Body TEXT, @Quote_Email_Subject VARCHAR(200), @Quote_Email_Body TEXT AS
UPDATE tblSettings SET Company_Name = @Company_Name, Customer_Prefix = @Customer_Prefix, Next_Customer_Number = @Next_Customer_Number,
    CreditNote_Prefix = @CreditNote_Prefix, Next_CreditNote_Number = @Next_CreditNote_Number, Tax_shipping = @Tax_shipping,
    Tax_Shipping_Tax2 = @Tax_Shipping_Tax2, Apply_Tax2_Tax1 = @Apply_Tax2_Tax1, Product_Tax_1_Default = @Product_Tax_1_Default,
    Product_Tax_2_Default = @Product_Tax_2_Default, Disable_Product_Combo = @Disable_Product_Combo, Email_Custom_Server = @Email_Custom_Server,
    Invoice_Email_Server = @Invoice_Email_Server, Invoice_Email_Port = @Invoice_Email_Port, Email_Username = @Email_Username,
    Email_Password = @Email_Password, SMTP_SSL = @SMTP_SSL, Email_CC_Myself = @Email_CC_Myself, Invoice_Email_From = @Invoice_Email_From,
    Invoice_Email_Subject = @Invoice_Email_Subject, Invoice_Email_Body = @Invoice_Email_Body, Quote_Email_Subject = @Quote_Email_Subject,
    Quote_Email_Body = @Quote_Email_Body
WHERE Settings_ID = 1
GO
CREATE PROCEDURE sp_CreditNote_Number_Increment AS
UPDATE tblSettings SET Next_CreditNote_Number = Next_CreditNote_Number + 1 WHERE Settings_ID = 1;
SELECT Next_CreditNote_Number AS Column_1 FROM tblSettings WHERE Settings_ID = 1
GO
CREATE TABLE tblPaymentTypes (
    Payment_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Option_Name VARCHAR(50) NOT NULL DEFAULT ''
)
GO
CREATE PROCEDURE sp_PaymentTypes_Select @Payment_ID INT AS
SELECT Payment_ID, Option_Name FROM tblPaymentTypes WHERE Payment_ID = @Payment_ID
GO
CREATE PROCEDURE sp_PaymentTypes_Select_All AS
SELECT Payment_ID, Option_Name FROM tblPaymentTypes ORDER BY Option_Name
GO
CREATE PROCEDURE sp_PaymentTypes_Select_All_Drop AS
SELECT Payment_ID, Option_Name FROM tblPaymentTypes ORDER BY Option_Name
GO
CREATE PROCEDURE sp_PaymentTypes_Insert @Payment_ID INT, @Option_Name VARCHAR(50) AS
INSERT INTO tblPaymentTypes (Option_Name) VALUES (@Option_Name);
RETURN @@IDENTITY
GO
CREATE PROCEDURE sp_PaymentTypes_Update @Payment_ID INT, @Option_Name VARCHAR(50) AS
UPDATE tblPaymentTypes SET Option_Name = @Option_Name WHERE Payment_ID = @Payment_ID
GO
CREATE PROCEDURE sp_PaymentTypes_Delete @Payment_ID INT AS
DELETE FROM tblPaymentTypes WHERE Payment_ID = @Payment_ID
GO
CREATE TABLE tblPaymentTerms (
    Terms_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Option_Name VARCHAR(50) NOT NULL DEFAULT ''
)
GO
CREATE PROCEDURE sp_PaymentTerms_Select @Terms_ID INT AS
SELECT Terms_ID, Option_Name FROM tblPaymentTerms WHERE Terms_ID = @Terms_ID
GO
CREATE PROCEDURE sp_PaymentTerms_Select_All AS
SELECT Terms_ID, Option_Name FROM tblPaymentTerms ORDER BY Option_Name
GO
CREATE PROCEDURE sp_PaymentTerms_Select_All_Drop AS
SELECT Terms_ID, Option_Name FROM tblPaymentTerms ORDER BY Option_Name
GO
CREATE PROCEDURE sp_PaymentTerms_Insert @Terms_ID INT, @Option_Name VARCHAR(50) AS
INSERT INTO tblPaymentTerms (Option_Name) VALUES (@Option_Name);
RETURN @@IDENTITY
GO
CREATE PROCEDURE sp_PaymentTerms_Update @Terms_ID INT, @Option_Name VARCHAR(50) AS
UPDATE tblPaymentTerms SET Option_Name = @Option_Name WHERE Terms_ID = @Terms_ID
GO
CREATE PROCEDURE sp_PaymentTerms_Delete @Terms_ID INT AS
DELETE FROM tblPaymentTerms WHERE Terms_ID = @Terms_ID
GO
CREATE TABLE tblShipOptions (
    Ship_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Option_Name VARCHAR(50) NOT NULL DEFAULT ''
)
GO
CREATE PROCEDURE sp_ShipOptions_Select @Ship_ID INT AS
SELECT Ship_ID, Option_Name FROM tblShipOptions WHERE Ship_ID = @Ship_ID
GO
CREATE PROCEDURE sp_ShipOptions_Select_All AS
SELECT Ship_ID, Option_Name FROM tblShipOptions ORDER BY Option_Name
GO
CREATE PROCEDURE sp_ShipOptions_Insert @Ship_ID INT, @Option_Name VARCHAR(50) AS
INSERT INTO tblShipOptions (Option_Name) VALUES (@Option_Name);
RETURN @@IDENTITY
GO
CREATE PROCEDURE sp_ShipOptions_Update @Ship_ID INT, @Option_Name VARCHAR(50) AS
UPDATE tblShipOptions SET Option_Name = @Option_Name WHERE Ship_ID = @Ship_ID
GO
CREATE PROCEDURE sp_ShipOptions_Delete @Ship_ID INT AS
DELETE FROM tblShipOptions WHERE Ship_ID = @Ship_ID
GO
CREATE TABLE tblEmailHosts (
    EmailHostsID INTEGER PRIMARY KEY AUTOINCREMENT,
    EmailHostsName VARCHAR(50) NOT NULL DEFAULT '',
    EmailHostsSMTP VARCHAR(100) NOT NULL DEFAULT '',
    EmailHostsPort INT NOT NULL DEFAULT 25
)
GO
INSERT INTO tblEmailHosts (EmailHostsName, EmailHostsSMTP, EmailHostsPort) VALUES
('Gmail', 'smtp.gmail.com', 587), ('Outlook.com', 'smtp-mail.outlook.com', 587), ('Yahoo', 'smtp.mail.yahoo.com', 587)
GO
CREATE PROCEDURE sp_EmailHosts_Select_All AS
SELECT EmailHostsID, EmailHostsName, EmailHostsSMTP, EmailHostsPort FROM tblEmailHosts ORDER BY EmailHostsID
GO
CREATE PROCEDURE sp_EmailHosts_Select @EmailHostsID INT AS
SELECT EmailHostsID, EmailHostsName, EmailHostsSMTP, EmailHostsPort FROM tblEmailHosts WHERE EmailHostsID = @EmailHostsID
GO
CREATE PROCEDURE sp_EmailHosts_Update @EmailHostsID INT, @EmailHostsName VARCHAR(50), @EmailHostsSMTP VARCHAR(100), @EmailHostsPort INT AS
UPDATE tblEmailHosts SET EmailHostsName = @EmailHostsName, EmailHostsSMTP = @EmailHostsSMTP, EmailHostsPort = @EmailHostsPort WHERE EmailHostsID = @EmailHostsID
GO
CREATE PROCEDURE sp_System_Count_Cust_Prods AS
SELECT (SELECT COUNT(*) FROM tblCustomers) AS Customers, (SELECT COUNT(*) FROM tblProducts) AS Products
GO
CREATE TABLE tblSearchSettings (
    SearchSetID INTEGER PRIMARY KEY AUTOINCREMENT,
    SearchTable VARCHAR(50) NOT NULL,
    SearchField VARCHAR(50) NOT NULL,
    DisplayAs VARCHAR(50) NOT NULL
)
GO
INSERT INTO tblSearchSettings (SearchTable, SearchField, DisplayAs) VALUES
('tblCustomers', 'Customer_Name', 'Customer Name'), ('tblCustomers', 'Customer_Number', 'Customer Number'),
('tblProducts', 'Product_Name', 'Product Name'), ('tblProducts', 'Product_Number', 'Product Number'), ('tblProducts', 'SKU', 'SKU'),
('tblInvoices', 'Customer_Name', 'Customer Name'), ('tblInvoices', 'Invoice_Number', 'Invoice Number'),
('tblQuotes', 'Customer_Name', 'Customer Name'), ('tblQuotes', 'Quote_Number', 'Quote Number'),
('tblVendors', 'Company_Name', 'Company Name'), ('tblPO', 'PO_Number', 'PO Number'),
('CreditNote', 'Customer_Name', 'Customer Name'), ('CreditNote', 'CreditNote_Number', 'Credit Note Number')
GO
CREATE PROCEDURE sp_SearchSettings_Select_All @SearchTable VARCHAR(50) AS
SELECT SearchSetID, SearchTable, SearchField, DisplayAs FROM tblSearchSettings WHERE SearchTable = @SearchTable ORDER BY SearchSetID
GO
CREATE PROCEDURE sp_SearchSettings_Select_Settings_Field @SearchTable VARCHAR(50), @DisplayAs VARCHAR(50) AS
SELECT SearchSetID, SearchTable, SearchField, DisplayAs FROM tblSearchSettings WHERE SearchTable = @SearchTable AND DisplayAs = @DisplayAs
GO
CREATE TABLE tblCustomFields (
    CustomFieldId INTEGER PRIMARY KEY AUTOINCREMENT,
    CustomFieldTypeId INT NOT NULL,
    FieldDisplayName VARCHAR(50) NOT NULL DEFAULT '',
    IsSelected BIT NOT NULL DEFAULT 0
)
GO
CREATE TABLE tblCustomFieldValues (
    CustomFieldValueId INTEGER PRIMARY KEY AUTOINCREMENT,
    CustomFieldId INT NOT NULL,
    EntityId INT NOT NULL,
    FieldValue VARCHAR(255)
)
GO
CREATE PROCEDURE sp_CustomField_Select_By_Type @CustomFieldTypeId INT AS
SELECT CustomFieldId, CustomFieldTypeId, FieldDisplayName, IsSelected FROM tblCustomFields
WHERE @CustomFieldTypeId = 0 OR CustomFieldTypeId = @CustomFieldTypeId ORDER BY CustomFieldId
GO
CREATE PROCEDURE sp_CustomField_Insert @CustomFieldTypeId INT, @FieldDisplayName VARCHAR(50), @IsSelected BIT AS
INSERT INTO tblCustomFields (CustomFieldTypeId, FieldDisplayName, IsSelected) VALUES (@CustomFieldTypeId, @FieldDisplayName, @IsSelected);
RETURN @@IDENTITY
GO
CREATE PROCEDURE sp_CustomField_Update @CustomFieldId INT, @FieldDisplayName VARCHAR(50), @IsSelected BIT AS
UPDATE tblCustomFields SET FieldDisplayName = @FieldDisplayName, IsSelected = @IsSelected WHERE CustomFieldId = @CustomFieldId
GO
CREATE PROCEDURE sp_CustomFieldAndValue_Select_Active_By_Type_And_Id @CustomFieldTypeId INT, @EntityId INT AS
SELECT f.CustomFieldId AS Id, f.FieldDisplayName AS DisplayName, v.FieldValue AS Value FROM tblCustomFields f
LEFT JOIN tblCustomFieldValues v ON v.CustomFieldId = f.CustomFieldId AND v.EntityId = @EntityId
WHERE f.CustomFieldTypeId = @CustomFieldTypeId AND f.IsSelected = 1 ORDER BY f.CustomFieldId
GO
CREATE PROCEDURE sp_CustomFieldValue_Update @CustomFieldId INT, @EntityId INT, @FieldValue VARCHAR(255) AS
UPDATE tblCustomFieldValues SET FieldValue = @FieldValue WHERE CustomFieldId = @CustomFieldId AND EntityId = @EntityId;
INSERT INTO tblCustomFieldValues (CustomFieldId, EntityId, FieldValue) SELECT @CustomFieldId, @EntityId, @FieldValue
WHERE NOT EXISTS (SELECT 1 FROM tblCustomFieldValues WHERE CustomFieldId = @CustomFieldId AND EntityId = @EntityId)
GO
CREATE TABLE tblWhichWeekOptions (
    WeekOptionId INTEGER PRIMARY KEY AUTOINCREMENT,
    WeekOptionName VARCHAR(20) NOT NULL
)
GO
INSERT INTO tblWhichWeekOptions (WeekOptionId, WeekOptionName) VALUES (1, 'First'), (2, 'Second'), (3, 'Third')
GO
CREATE PROCEDURE sp_WhichWeekOption_Select AS
SELECT WeekOptionId, WeekOptionName FROM tblWhichWeekOptions ORDER BY WeekOptionId
GO
CREATE TABLE tblBackupSettings (
    BackupSettingsId INTEGER PRIMARY KEY AUTOINCREMENT,
    Location VARCHAR(255) NOT NULL DEFAULT '',
    FrequencyId INT NOT NULL DEFAULT 1,
    WeekOptionId INT NOT NULL DEFAULT 1,
    Day VARCHAR(10) NOT NULL DEFAULT 'Monday',
    Hour VARCHAR(2) NOT NULL DEFAULT '12',
    Minute VARCHAR(2) NOT NULL DEFAULT '00',
    TimeFormat VARCHAR(2) NOT NULL DEFAULT 'AM'
)
GO
INSERT INTO tblBackupSettings (BackupSettingsId) VALUES (1)
GO
CREATE PROCEDURE sp_BackupSettings_Select AS
SELECT BackupSettingsId, Location, FrequencyId, WeekOptionId, Day, Hour, Minute, TimeFormat FROM tblBackupSettings WHERE BackupSettingsId = 1
GO
CREATE PROCEDURE sp_BackupSettings_Update @BackupSettingsId INT, @Location VARCHAR(255), @FrequencyId INT, @WeekOptionId INT, @Day VARCHAR(10), @Hour VARCHAR(2), @Minute VARCHAR(2), @TimeFormat VARCHAR(2) AS
UPDATE tblBackupSettings SET Location = @Location, FrequencyId = @FrequencyId, WeekOptionId = @WeekOptionId, Day = @Day, Hour = @Hour,
    Minute = @Minute, TimeFormat = @TimeFormat WHERE BackupSettingsId = @BackupSettingsId
GO




-- ==== Customers ====
CREATE TABLE tblCustomers (
    Customer_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Customer_Number VARCHAR(50) NOT NULL DEFAULT '',
    Customer_Name VARCHAR(100) NOT NULL DEFAULT '',
    Bill_Name VARCHAR(100) NOT NULL DEFAULT '',
    Bill_Street1 VARCHAR(100) NOT NULL DEFAULT '',
    Bill_Street2 VARCHAR(100) NOT NULL DEFAULT '',
    Bill_City VARCHAR(50) NOT NULL DEFAULT '',
    Bill_State VARCHAR(50) NOT NULL DEFAULT '',
    Bill_Zip VARCHAR(20) NOT NULL DEFAULT '',
    Bill_Country VARCHAR(50) NOT NULL DEFAULT '',
    Ship_Address_Same BIT NOT NULL DEFAULT 0,
    Ship_Name VARCHAR(100) NOT NULL DEFAULT '',
    Ship_Street1 VARCHAR(100) NOT NULL DEFAULT '',
    Ship_Street2 VARCHAR(100) NOT NULL DEFAULT '',
    Ship_City VARCHAR(50) NOT NULL DEFAULT '',
    Ship_State VARCHAR(50) NOT NULL DEFAULT '',
    Ship_Zip VARCHAR(20) NOT NULL DEFAULT '',
    Ship_Country VARCHAR(50) NOT NULL DEFAULT '',
    CC_Name VARCHAR(100) NOT NULL DEFAULT '',
    CC_Number VARCHAR(50) NOT NULL DEFAULT '',
    CC_Exp_Month VARCHAR(10) NOT NULL DEFAULT '',
    CC_Exp_Year VARCHAR(10) NOT NULL DEFAULT '',
    CC_CVV2 VARCHAR(10) NOT NULL DEFAULT '',
    Contact_Name VARCHAR(100) NOT NULL DEFAULT '',
    Contact_Phone1 VARCHAR(50) NOT NULL DEFAULT '',
    Contact_Phone2 VARCHAR(50) NOT NULL DEFAULT '',
    Contact_Fax VARCHAR(50) NOT NULL DEFAULT '',
    Contact_Email VARCHAR(100) NOT NULL DEFAULT '',
    Contact_Title VARCHAR(50) NOT NULL DEFAULT '',
    Customer_Notes TEXT NOT NULL DEFAULT '',
    Default_Pricing VARCHAR(10) NOT NULL DEFAULT 'A',
    Default_Payment_Type VARCHAR(50) NOT NULL DEFAULT '',
    Tax_Exempt BIT NOT NULL DEFAULT 0,
    Past_Due_30 MONEY NOT NULL DEFAULT 0,
    Past_Due_60 MONEY NOT NULL DEFAULT 0,
    Past_Due_90 MONEY NOT NULL DEFAULT 0,
    Cust_Balance MONEY NOT NULL DEFAULT 0
)
GO
CREATE PROCEDURE sp_Customers_Select @Customer_ID INT AS
SELECT * FROM tblCustomers WHERE Customer_ID = @Customer_ID
GO
CREATE PROCEDURE sp_Customers_Insert @Customer_ID INT, @Customer_Number VARCHAR(50), @Customer_Name VARCHAR(100), @Bill_Name VARCHAR(100), @Bill_Street1 VARCHAR(100), @Bill_Street2 VARCHAR(100), @Bill_City VARCHAR(50), @Bill_State VARCHAR(50), @Bill_Zip VARCHAR(20), @Bill_Country VARCHAR(50), @Ship_Address_Same BIT, @Ship_Name VARCHAR(100), @Ship_Street1 VARCHAR(100), @Ship_Street2 VARCHAR(100), @Ship_City VARCHAR(50), @Ship_State VARCHAR(50), @Ship_Zip VARCHAR(20), @Ship_Country VARCHAR(50), @CC_Name VARCHAR(100), @CC_Number VARCHAR(50), @CC_Exp_Month VARCHAR(10), @CC_Exp_Year VARCHAR(10), @CC_CVV2 VARCHAR(10), @Contact_Name VARCHAR(100), @Contact_Phone1 VARCHAR(50), @Contact_Phone2 VARCHAR(50), @Contact_Fax VARCHAR(50), @Contact_Email VARCHAR(100), @Contact_Title VARCHAR(50), @Customer_Notes TEXT, @Default_Pricing VARCHAR(10), @Default_Payment_Type VARCHAR(50), @Tax_Exempt BIT AS
INSERT INTO tblCustomers (Customer_Number, Customer_Name, Bill_Name, Bill_Street1, Bill_Street2, Bill_City, Bill_State, Bill_Zip, Bill_Country,
    Ship_Address_Same, Ship_Name, Ship_Street1, Ship_Street2, Ship_City, Ship_State, Ship_Zip, Ship_Country, CC_Name, CC_Number, CC_Exp_Month,
    CC_Exp_Year, CC_CVV2, Contact_Name, Contact_Phone1, Contact_Phone2, Contact_Fax, Contact_Email, Contact_Title, Customer_Notes, Default_Pricing,
    Default_Payment_Type, Tax_Exempt)
VALUES (@Customer_Number, @Customer_Name, @Bill_Name, @Bill_Street1, @Bill_Street2, @Bill_City, @Bill_State, @Bill_Zip, @Bill_Country,
    @Ship_Address_Same, @Ship_Name, @Ship_Street1, @Ship_Street2, @Ship_City, @Ship_State, @Ship_Zip, @Ship_Country, @CC_Name, @CC_Number, @CC_Exp_Month,
    @CC_Exp_Year, @CC_CVV2, @Contact_Name, @Contact_Phone1, @Contact_Phone2, @Contact_Fax, @Contact_Email, @Contact_Title, @Customer_Notes, @Default_Pricing,
    @Default_Payment_Type, @Tax_Exempt);
RETURN @@IDENTITY
GO
CREATE PROCEDURE sp_Customers_Update @Customer_ID INT, @Customer_Number VARCHAR(50), @Customer_Name VARCHAR(100), @Bill_Name VARCHAR(100), @Bill_Street1 VARCHAR(100), @Bill_Street2 VARCHAR(100), @Bill_City VARCHAR(50), @Bill_State VARCHAR(50), @Bill_Zip VARCHAR(20), @Bill_Country VARCHAR(50), @Ship_Address_Same BIT, @Ship_Name VARCHAR(100), @Ship_Street1 VARCHAR(100), @Ship_Street2 VARCHAR(100), @Ship_City VARCHAR(50), @Ship_State VARCHAR(50), @Ship_Zip VARCHAR(20), @Ship_Country VARCHAR(50), @CC_Name VARCHAR(100), @CC_Number VARCHAR(50), @CC_Exp_Month VARCHAR(10), @CC_Exp_Year VARCHAR(10), @CC_CVV2 VARCHAR(10), @Contact_Name VARCHAR(100), @Contact_Phone1 VARCHAR(50), @Contact_Phone2 VARCHAR(50), @Contact_Fax VARCHAR(50), @Contact_Email VARCHAR(100), @Contact_Title VARCHAR(50), @Customer_Notes TEXT, @Default_Pricing VARCHAR(10), @Default_Payment_Type VARCHAR(50), @Tax_Exempt BIT AS
UPDATE tblCustomers SET Customer_Number = @Customer_Number, Customer_Name = @Customer_Name, Bill_Name = @Bill_Name, Bill_Street1 = @Bill_Street1,
    Bill_Street2 = @Bill_Street2, Bill_City = @Bill_City, Bill_State = @Bill_State, Bill_Zip = @Bill_Zip, Bill_Country = @Bill_Country,
    Ship_Address_Same = @Ship_Address_Same, Ship_Name = @Ship_Name, Ship_Street1 = @Ship_Street1, Ship_Street2 = @Ship_Street2, Ship_City = @Ship_City,
    Ship_State = @Ship_State, Ship_Zip = @Ship_Zip, Ship_Country = @Ship_Country, CC_Name = @CC_Name, CC_Number = @CC_Number, CC_Exp_Month = @CC_Exp_Month,
    CC_Exp_Year = @CC_Exp_Year, CC_CVV2 = @CC_CVV2, Contact_Name = @Contact_Name, Contact_Phone1 = @Contact_Phone1, Contact_Phone2 = @Contact_Phone2,
    Contact_Fax = @Contact_Fax, Contact_Email = @Contact_Email, Contact_Title = @Contact_Title, Customer_Notes = @Customer_Notes,
    Default_Pricing = @Default_Pricing, Default_Payment_Type = @Default_Payment_Type, Tax_Exempt = @Tax_Exempt
WHERE Customer_ID = @Customer_ID
GO
CREATE PROCEDURE sp_Customers_Get_Customer_ID @Customer_Number VARCHAR(50) AS
RETURN IFNULL((SELECT MIN(Customer_ID) FROM tblCustomers WHERE Customer_Number = @Customer_Number), 0)
GO
CREATE PROCEDURE sp_Customers_Search @Records INT AS
SELECT * FROM tblCustomers ORDER BY Customer_Name, Customer_ID LIMIT @Records
GO
CREATE PROCEDURE sp_Customers_Select_Invoice_Drop_All AS
SELECT Customer_ID, Customer_Number, Customer_Name FROM tblCustomers ORDER BY Customer_Name
GO
CREATE PROCEDURE sp_Customers_Select_Quote_Drop_All AS
SELECT Customer_ID, Customer_Number, Customer_Name FROM tblCustomers ORDER BY Customer_Name
GO
CREATE PROCEDURE sp_Customers_Invoices @Customer_ID INT AS
SELECT Invoice_ID, Invoice_Date AS [Invoice Date], Invoice_Number AS [Invoice #], Status, Total, Total - BalanceDue AS [Payments],
    BalanceDue AS [Balance], Pay_By AS [Date Due]
FROM tblInvoices WHERE Customer_ID = @Customer_ID ORDER BY Invoice_Number DESC
GO
CREATE PROCEDURE sp_Customers_Quotes @Customer_ID INT AS
SELECT Quote_ID, Quote_Date AS [Quote Date], Quote_Number AS [Quote #], Status, Total, Valid_Until AS [Valid Until]
FROM tblQuotes WHERE Customer_ID = @Customer_ID ORDER BY Quote_Number DESC
GO
CREATE VIEW vw_Customers_30_60_90 AS
SELECT c.Customer_ID, c.Customer_Number, c.Customer_Name,
    IFNULL(SUM(CASE WHEN a.Age < 30 THEN a.BalanceDue END), 0) AS [Current],
    IFNULL(SUM(CASE WHEN a.Age >= 30 AND a.Age < 60 THEN a.BalanceDue END), 0) AS Past_Due_30,
    IFNULL(SUM(CASE WHEN a.Age >= 60 AND a.Age < 90 THEN a.BalanceDue END), 0) AS Past_Due_60,
    IFNULL(SUM(CASE WHEN a.Age >= 90 THEN a.BalanceDue END), 0) AS Past_Due_90,
    IFNULL(SUM(a.BalanceDue), 0) AS Cust_Balance
FROM tblCustomers c LEFT JOIN (SELECT Customer_ID, BalanceDue, julianday(date('now', 'localtime')) - julianday(date(Invoice_Date)) AS Age
    FROM tblInvoices WHERE Status <> 'Paid' AND Status <> 'Void') a ON a.Customer_ID = c.Customer_ID
GROUP BY c.Customer_ID, c.Customer_Number, c.Customer_Name
GO
CREATE PROCEDURE sp_Customers_Get_30_60_90 @Customer_ID INT AS
SELECT * FROM vw_Customers_30_60_90 WHERE Customer_ID = @Customer_ID
GO
CREATE PROCEDURE sp_Customers_Get_30_60_90_ALL AS
SELECT * FROM vw_Customers_30_60_90 WHERE Cust_Balance <> 0 ORDER BY Customer_Name
GO
CREATE PROCEDURE sp_Customers_Update_30_60_90 @Customer_ID INT, @Past_Due_30 MONEY, @Past_Due_60 MONEY, @Past_Due_90 MONEY, @Cust_Balance MONEY AS
UPDATE tblCustomers SET Past_Due_30 = @Past_Due_30, Past_Due_60 = @Past_Due_60, Past_Due_90 = @Past_Due_90, Cust_Balance = @Cust_Balance
WHERE Customer_ID = @Customer_ID
GO
CREATE VIEW vw_Report_CustomerStatement AS
SELECT c.Customer_ID, c.Customer_Number, c.Customer_Name, c.Bill_Name, c.Bill_Street1, c.Bill_Street2, c.Bill_City, c.Bill_State, c.Bill_Zip,
    c.Bill_Country, c.Contact_Name, c.Contact_Email, c.Past_Due_30, c.Past_Due_60, c.Past_Due_90, c.Cust_Balance,
    i.Invoice_ID, i.Invoice_Number, i.Invoice_Date AS [Date], i.Pay_By, i.Status, i.Total, i.Total - i.BalanceDue AS Payments, i.BalanceDue
FROM tblInvoices i INNER JOIN tblCustomers c ON c.Customer_ID = i.Customer_ID
GO




-- ==== Products and vendors ====
CREATE TABLE tblProductCategories (
    Category_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Category_Name VARCHAR(50) NOT NULL DEFAULT ''
)
GO
CREATE PROCEDURE sp_ProductCategories_Select @Category_ID INT AS
SELECT Category_ID, Category_Name FROM tblProductCategories WHERE Category_ID = @Category_ID
GO
CREATE PROCEDURE sp_ProductCategories_Select_All AS
SELECT Category_ID, Category_Name FROM tblProductCategories ORDER BY Category_Name
GO
CREATE PROCEDURE sp_ProductCategories_Insert @Category_ID INT, @Category_Name VARCHAR(50) AS
INSERT INTO tblProductCategories (Category_Name) VALUES (@Category_Name);
RETURN @@IDENTITY
GO
CREATE PROCEDURE sp_ProductCategories_Update @Category_ID INT, @Category_Name VARCHAR(50) AS
UPDATE tblProductCategories SET Category_Name = @Category_Name WHERE Category_ID = @Category_ID
GO
CREATE PROCEDURE sp_ProductCategories_Delete @Category_ID INT AS
DELETE FROM tblProductCategories WHERE Category_ID = @Category_ID
GO
CREATE TABLE tblProducts (
    Product_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Category_ID INT NOT NULL DEFAULT 0,
    Status VARCHAR(20) NOT NULL DEFAULT 'Active',
    Product_Number VARCHAR(50) NOT NULL DEFAULT '',
    Product_Name VARCHAR(100) NOT NULL DEFAULT '',
    SKU VARCHAR(50) NOT NULL DEFAULT '',
    Description TEXT NOT NULL DEFAULT '',
    Stock INT NOT NULL DEFAULT 0,
    Low_Limit INT NOT NULL DEFAULT 0,
    Price MONEY NOT NULL DEFAULT 0,
    PriceB MONEY NOT NULL DEFAULT 0,
    PriceC MONEY NOT NULL DEFAULT 0,
    PriceD MONEY NOT NULL DEFAULT 0,
    Cost MONEY NOT NULL DEFAULT 0,
    Shipping MONEY NOT NULL DEFAULT 0,
    Taxable BIT NOT NULL DEFAULT 0,
    Taxable2 BIT NOT NULL DEFAULT 0,
    Service BIT NOT NULL DEFAULT 0,
    Private_Notes TEXT NOT NULL DEFAULT '',
    Bin_Location VARCHAR(50) NOT NULL DEFAULT '',
    Product_Image IMAGE
)
GO
CREATE PROCEDURE sp_Products_Select @Product_ID INT AS
SELECT Product_ID, Category_ID, Status, Product_Number, Product_Name, SKU, Description, Stock, Low_Limit, Price, PriceB, PriceC, PriceD,
    Cost, Shipping, Taxable, Taxable2, Service, Private_Notes, Bin_Location, Product_Image FROM tblProducts WHERE Product_ID = @Product_ID
GO
CREATE PROCEDURE sp_Products_Insert @Product_ID INT, @Category_ID INT, @Status VARCHAR(20), @Product_Number VARCHAR(50), @Product_Name VARCHAR(100), @SKU VARCHAR(50), @Description TEXT, @Stock INT, @Low_Limit INT, @Price MONEY, @PriceB MONEY, @PriceC MONEY, @PriceD MONEY, @Cost MONEY, @Shipping MONEY, @Taxable BIT, @Taxable2 BIT, @Service BIT, @Private_Notes TEXT, @Bin_Location VARCHAR(50), @Product_Image IMAGE AS
INSERT INTO tblProducts (Category_ID, Status, Product_Number, Product_Name, SKU, Description, Stock, Low_Limit, Price, PriceB, PriceC, PriceD,
    Cost, Shipping, Taxable, Taxable2, Service, Private_Notes, Bin_Location, Product_Image)
VALUES (@Category_ID, @Status, @Product_Number, @Product_Name, @SKU, @Description, @Stock, @Low_Limit, @Price, @PriceB, @PriceC, @PriceD,
    @Cost, @Shipping, @Taxable, @Taxable2, @Service, @Private_Notes, @Bin_Location, @Product_Image);
RETURN @@IDENTITY
GO
CREATE PROCEDURE sp_Products_Update @Product_ID INT, @Category_ID INT, @Status VARCHAR(20), @Product_Number VARCHAR(50), @Product_Name VARCHAR(100), @SKU VARCHAR(50), @Description TEXT, @Stock INT, @Low_Limit INT, @Price MONEY, @PriceB MONEY, @PriceC MONEY, @PriceD MONEY, @Cost MONEY, @Shipping MONEY, @Taxable BIT, @Taxable2 BIT, @Service BIT, @Private_Notes TEXT, @Bin_Location VARCHAR(50), @Product_Image IMAGE AS
UPDATE tblProducts SET Category_ID = @Category_ID, Status = @Status, Product_Number = @Product_Number, Product_Name = @Product_Name, SKU = @SKU,
    Description = @Description, Stock = @Stock, Low_Limit = @Low_Limit, Price = @Price, PriceB = @PriceB, PriceC = @PriceC, PriceD = @PriceD,
    Cost = @Cost, Shipping = @Shipping, Taxable = @Taxable, Taxable2 = @Taxable2, Service = @Service, Private_Notes = @Private_Notes,
    Bin_Location = @Bin_Location, Product_Image = @Product_Image
WHERE Product_ID = @Product_ID
GO
CREATE PROCEDURE sp_Products_Delete @Product_ID INT AS
DELETE FROM tblProducts WHERE Product_ID = @Product_ID
GO
CREATE PROCEDURE sp_Products_Select_DropDown AS
SELECT Product_ID, Product_Number AS Item, Product_Name FROM tblProducts ORDER BY Product_Number
GO
CREATE PROCEDURE sp_Product_Sales_History @Product_ID INT AS
SELECT i.Invoice_ID, i.Invoice_Number, i.Invoice_Date, i.Customer_Name, ii.Quantity, ii.Price, ii.Cost, ii.Quantity * ii.Price AS Total
FROM tblInvoiceItems ii INNER JOIN tblInvoices i ON i.Invoice_ID = ii.Invoice_ID WHERE ii.Product_ID = @Product_ID ORDER BY i.Invoice_Date DESC
GO
CREATE PROCEDURE sp_Product_Sales_History_Total @Product_ID INT AS
SELECT SUM(ii.Quantity * ii.Price) AS Total, SUM(ii.Quantity * ii.Cost) AS Cost, SUM(ii.Quantity * (ii.Price - ii.Cost)) AS Profit
FROM tblInvoiceItems ii INNER JOIN tblInvoices i ON i.Invoice_ID = ii.Invoice_ID WHERE ii.Product_ID = @Product_ID
GO
CREATE PROCEDURE sp_Product_Purchase_History @Product_ID INT AS
SELECT p.PO_ID, p.PO_Number, p.PO_Date, p.Vendor_Name, o.Quantity, o.Unit_Price, o.SubTotal
FROM tblPOItemsOrdered o INNER JOIN tblPO p ON p.PO_ID = o.PO_ID WHERE o.Product_ID = @Product_ID ORDER BY p.PO_Date DESC
GO
CREATE TABLE tblVendors (
    Vendor_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Terms VARCHAR(50) NOT NULL DEFAULT '',
    Acct_Number VARCHAR(50) NOT NULL DEFAULT '',
    Company_Name VARCHAR(100) NOT NULL DEFAULT '',
    First_Name VARCHAR(50) NOT NULL DEFAULT '',
    Last_Name VARCHAR(50) NOT NULL DEFAULT '',
    Address VARCHAR(100) NOT NULL DEFAULT '',
    City VARCHAR(50) NOT NULL DEFAULT '',
    State VARCHAR(50) NOT NULL DEFAULT '',
    Zip VARCHAR(20) NOT NULL DEFAULT '',
    Country VARCHAR(50) NOT NULL DEFAULT '',
    Phone VARCHAR(30) NOT NULL DEFAULT '',
    Fax VARCHAR(30) NOT NULL DEFAULT '',
    email VARCHAR(100) NOT NULL DEFAULT '',
    website VARCHAR(100) NOT NULL DEFAULT '',
    Contact_Name VARCHAR(100) NOT NULL DEFAULT '',
    Date_Started DATETIME,
    FedTaxNo VARCHAR(30) NOT NULL DEFAULT '',
    StateTaxNo VARCHAR(30) NOT NULL DEFAULT '',
    LastCrg DATETIME,
    AmtLastCrg MONEY NOT NULL DEFAULT 0,
    LastPayment DATETIME,
    AmtLastPayment MONEY NOT NULL DEFAULT 0,
    CreditLimit MONEY NOT NULL DEFAULT 0,
    Comments TEXT NOT NULL DEFAULT '',
    UserID VARCHAR(50) NOT NULL DEFAULT ''
)
GO
CREATE PROCEDURE sp_Vendors_Select @Vendor_ID INT AS
SELECT Vendor_ID, Terms, Acct_Number, Company_Name, First_Name, Last_Name, Address, City, State, Zip, Country, Phone, Fax, email, website,
    Contact_Name, Date_Started, FedTaxNo, StateTaxNo, LastCrg, AmtLastCrg, LastPayment, AmtLastPayment, CreditLimit, Comments, UserID
FROM tblVendors WHERE Vendor_ID = @Vendor_ID
GO
CREATE PROCEDURE sp_Vendors_Insert @Vendor_ID INT, @Terms VARCHAR(50), @Acct_Number VARCHAR(50), @Company_Name VARCHAR(100), @First_Name VARCHAR(50), @Last_Name VARCHAR(50), @Address VARCHAR(100), @City VARCHAR(50), @State VARCHAR(50), @Zip VARCHAR(20), @Country VARCHAR(50), @Phone VARCHAR(30), @Fax VARCHAR(30), @email VARCHAR(100), @website VARCHAR(100), @Contact_Name VARCHAR(100), @Date_Started DATETIME, @FedTaxNo VARCHAR(30), @StateTaxNo VARCHAR(30), @LastCrg DATETIME, @AmtLastCrg MONEY, @LastPayment DATETIME, @AmtLastPayment MONEY, @CreditLimit MONEY, @Comments TEXT, @UserID VARCHAR(50) AS
INSERT INTO tblVendors (Terms, Acct_Number, Company_Name, First_Name, Last_Name, Address, City, State, Zip, Country, Phone, Fax, email, website,
    Contact_Name, Date_Started, FedTaxNo, StateTaxNo, LastCrg, AmtLastCrg, LastPayment, AmtLastPayment, CreditLimit, Comments, UserID)
VALUES (@Terms, @Acct_Number, @Company_Name, @First_Name, @Last_Name, @Address, @City, @State, @Zip, @Country, @Phone, @Fax, @email, @website,
    @Contact_Name, @Date_Started, @FedTaxNo, @StateTaxNo, @LastCrg, @AmtLastCrg, @LastPayment, @AmtLastPayment, @CreditLimit, @Comments, @UserID);
RETURN @@IDENTITY
GO
CREATE PROCEDURE sp_Vendors_Update @Vendor_ID INT, @Terms VARCHAR(50), @Acct_Number VARCHAR(50), @Company_Name VARCHAR(100), @First_Name VARCHAR(50), @Last_Name VARCHAR(50), @Address VARCHAR(100), @City VARCHAR(50), @State VARCHAR(50), @Zip VARCHAR(20), @Country VARCHAR(50), @Phone VARCHAR(30), @Fax VARCHAR(30), @email VARCHAR(100), @website VARCHAR(100), @Contact_Name VARCHAR(100), @Date_Started DATETIME, @FedTaxNo VARCHAR(30), @StateTaxNo VARCHAR(30), @LastCrg DATETIME, @AmtLastCrg MONEY, @LastPayment DATETIME, @AmtLastPayment MONEY, @CreditLimit MONEY, @Comments TEXT, @UserID VARCHAR(50) AS
UPDATE tblVendors SET Terms = @Terms, Acct_Number = @Acct_Number, Company_Name = @Company_Name, First_Name = @First_Name, Last_Name = @Last_Name,
    Address = @Address, City = @City, State = @State, Zip = @Zip, Country = @Country, Phone = @Phone, Fax = @Fax, email = @email, website = @website,
    Contact_Name = @Contact_Name, Date_Started = @Date_Started, FedTaxNo = @FedTaxNo, StateTaxNo = @StateTaxNo, LastCrg = @LastCrg,
    AmtLastCrg = @AmtLastCrg, LastPayment = @LastPayment, AmtLastPayment = @AmtLastPayment, CreditLimit = @CreditLimit, Comments = @Comments,
    UserID = @UserID
WHERE Vendor_ID = @Vendor_ID
GO
CREATE PROCEDURE sp_Vendors_Delete @Vendor_ID INT AS
DELETE FROM tblVendors WHERE Vendor_ID = @Vendor_ID
GO
CREATE PROCEDURE sp_Vendor_PO_History @Vendor_ID INT AS
SELECT PO_ID, PO_Number, PO_Date, PO_Status, PO_Total, PO_BalanceDue AS Balance FROM tblPO WHERE Vendor_ID = @Vendor_ID ORDER BY PO_Date DESC
GO
CREATE TABLE tblProductVendors (
    [LineNo] INTEGER PRIMARY KEY AUTOINCREMENT,
    Product_ID INT NOT NULL DEFAULT 0,
    Vendor_ID INT NOT NULL DEFAULT 0,
    Cost MONEY NOT NULL DEFAULT 0,
    Last_Cost MONEY NOT NULL DEFAULT 0,
    Ave_Cost MONEY NOT NULL DEFAULT 0
)
GO
CREATE PROCEDURE sp_ProductVendors_Select @LineNo INT AS
SELECT [LineNo], Product_ID, Vendor_ID, Cost, Last_Cost, Ave_Cost FROM tblProductVendors WHERE [LineNo] = @LineNo
GO
CREATE PROCEDURE sp_ProductVendors_Select_By_Vendor_and_Product @Product_ID INT, @Vendor_ID INT AS
SELECT [LineNo], Product_ID, Vendor_ID, Cost, Last_Cost, Ave_Cost FROM tblProductVendors WHERE Product_ID = @Product_ID AND Vendor_ID = @Vendor_ID
GO
CREATE PROCEDURE sp_ProductVendors_Insert @LineNo INT, @Product_ID INT, @Vendor_ID INT, @Cost MONEY, @Last_Cost MONEY, @Ave_Cost MONEY AS
INSERT INTO tblProductVendors (Product_ID, Vendor_ID, Cost, Last_Cost, Ave_Cost) VALUES (@Product_ID, @Vendor_ID, @Cost, @Last_Cost, @Ave_Cost);
RETURN @@IDENTITY
GO
CREATE PROCEDURE sp_ProductVendors_Update @LineNo INT, @Product_ID INT, @Vendor_ID INT, @Cost MONEY, @Last_Cost MONEY, @Ave_Cost MONEY AS
UPDATE tblProductVendors SET Product_ID = @Product_ID, Vendor_ID = @Vendor_ID, Cost = @Cost, Last_Cost = @Last_Cost, Ave_Cost = @Ave_Cost
WHERE [LineNo] = @LineNo
GO
CREATE PROCEDURE sp_Vendor_Products_Select_All @Vendor_ID INT AS
SELECT pv.[LineNo], pv.Product_ID, pv.Product_ID AS Item, p.Product_Name, pv.Cost, pv.Last_Cost, pv.Ave_Cost
FROM tblProductVendors pv INNER JOIN tblProducts p ON p.Product_ID = pv.Product_ID WHERE pv.Vendor_ID = @Vendor_ID ORDER BY p.Product_Name
GO
CREATE PROCEDURE sp_Products_Vendors_Select @Product_ID INT AS
SELECT pv.[LineNo], pv.Vendor_ID, v.Company_Name AS Vendor, pv.Cost, pv.Last_Cost, pv.Ave_Cost
FROM tblProductVendors pv INNER JOIN tblVendors v ON v.Vendor_ID = pv.Vendor_ID WHERE pv.Product_ID = @Product_ID ORDER BY v.Company_Name
GO




-- ==== Invoices ====
CREATE TABLE tblInvoices (
    Invoice_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Customer_ID INT NOT NULL DEFAULT 0,
    Date_Created DATETIME,
    Invoice_Number VARCHAR(50) NOT NULL DEFAULT '',
    Date_Updated DATETIME,
    Customer_Number VARCHAR(50) NOT NULL DEFAULT '',
    Status VARCHAR(20) NOT NULL DEFAULT '',
    Customer_Email VARCHAR(100) NOT NULL DEFAULT '',
    Customer_Name VARCHAR(100) NOT NULL DEFAULT '',
    Customer_Phone VARCHAR(50) NOT NULL DEFAULT '',
    Bill_Street1 VARCHAR(100) NOT NULL DEFAULT '',
    Bill_City VARCHAR(50) NOT NULL DEFAULT '',
    Bill_Street2 VARCHAR(100) NOT NULL DEFAULT '',
    Bill_State VARCHAR(50) NOT NULL DEFAULT '',
    Bill_State_Other VARCHAR(50) NOT NULL DEFAULT '',
    Bill_Country VARCHAR(50) NOT NULL DEFAULT '',
    Bill_Zip VARCHAR(20) NOT NULL DEFAULT '',
    Ship_Name VARCHAR(100) NOT NULL DEFAULT '',
    Ship_Street1 VARCHAR(100) NOT NULL DEFAULT '',
    Ship_City VARCHAR(50) NOT NULL DEFAULT '',
    Ship_Street2 VARCHAR(100) NOT NULL DEFAULT '',
    Ship_State VARCHAR(50) NOT NULL DEFAULT '',
    Ship_State_Other VARCHAR(50) NOT NULL DEFAULT '',
    Ship_Country VARCHAR(50) NOT NULL DEFAULT '',
    Ship_Zi VARCHAR(20) NOT NULL DEFAULT '',
    Invoice_Notes TEXT NOT NULL DEFAULT '',
    SubTotal MONEY NOT NULL DEFAULT 0,
    Shipping MONEY NOT NULL DEFAULT 0,
    Tax MONEY NOT NULL DEFAULT 0,
    Tax2 MONEY NOT NULL DEFAULT 0,
    BalanceDue MONEY NOT NULL DEFAULT 0,
    Total MONEY NOT NULL DEFAULT 0,
    Recur_Master INT NOT NULL DEFAULT 0,
    Next_Invoice DATETIME,
    Recur_Type VARCHAR(20) NOT NULL DEFAULT '',
    Past_Due BIT NOT NULL DEFAULT 0,
    Recur_Error BIT NOT NULL DEFAULT 0,
    PO VARCHAR(50) NOT NULL DEFAULT '',
    Ship_Option INT NOT NULL DEFAULT 0,
    EmployeeID INT NOT NULL DEFAULT 0,
    Terms VARCHAR(255) NOT NULL DEFAULT '',
    Invoice_Date DATETIME,
    Pay_By DATETIME,
    Emailed_On DATETIME,
    Ship_Other VARCHAR(100) NOT NULL DEFAULT '',
    Printed_On DATETIME,
    Ship_Address_Same BIT NOT NULL DEFAULT 0,
    Tax_Rate FLOAT NOT NULL DEFAULT 0,
    Tax_Rate2 FLOAT NOT NULL DEFAULT 0,
    Last_Invoice DATETIME,
    Template VARCHAR(100) NOT NULL DEFAULT '',
    Print_Due_Date BIT NOT NULL DEFAULT 0,
    Recur_Days INT NOT NULL DEFAULT 0,
    BillTo_Text TEXT NOT NULL DEFAULT '',
    No_Batch_Print BIT NOT NULL DEFAULT 0,
    ShipTo_Text TEXT NOT NULL DEFAULT '',
    Bill_Name VARCHAR(100) NOT NULL DEFAULT '',
    Recur_Autopay BIT NOT NULL DEFAULT 0
)
GO
CREATE TABLE tblPayments (
    Payment_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Invoice_ID INT NOT NULL DEFAULT 0,
    Customer_ID INT NOT NULL DEFAULT 0,
    DateCreated DATETIME,
    Payment_Type VARCHAR(50) NOT NULL DEFAULT '',
    Payment_Amount MONEY NOT NULL DEFAULT 0,
    Check_Number VARCHAR(50) NOT NULL DEFAULT '',
    CC_Name VARCHAR(100) NOT NULL DEFAULT '',
    CC_Street1 VARCHAR(100) NOT NULL DEFAULT '',
    CC_Street2 VARCHAR(100) NOT NULL DEFAULT '',
    CC_City VARCHAR(50) NOT NULL DEFAULT '',
    CC_State VARCHAR(50) NOT NULL DEFAULT '',
    CC_Zip VARCHAR(20) NOT NULL DEFAULT '',
    CC_Country VARCHAR(50) NOT NULL DEFAULT '',
    CC_Auth_ID VARCHAR(50) NOT NULL DEFAULT '',
    CC_Number VARCHAR(50) NOT NULL DEFAULT '',
    CC_Exp_Month VARCHAR(10) NOT NULL DEFAULT '',
    CC_Exp_Year VARCHAR(10) NOT NULL DEFAULT '',
    CC_CVV2 VARCHAR(10) NOT NULL DEFAULT '',
    Notes TEXT NOT NULL DEFAULT '',
    Void BIT NOT NULL DEFAULT 0,
    Transaction_Log TEXT NOT NULL DEFAULT '',
    Payment_Applied MONEY NOT NULL DEFAULT 0,
    Credit_ID INT NOT NULL DEFAULT 0,
    CreditNote_ID INT NOT NULL DEFAULT 0
)
GO
CREATE TABLE tblInvoiceItems (
    Item_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Invoice_ID INT NOT NULL DEFAULT 0,
    Product_ID INT NOT NULL DEFAULT 0,
    Product_Number VARCHAR(50) NOT NULL DEFAULT '',
    Product_Name VARCHAR(100) NOT NULL DEFAULT '',
    SKU VARCHAR(50) NOT NULL DEFAULT '',
    Description TEXT NOT NULL DEFAULT '',
    Quantity DECIMAL NOT NULL DEFAULT 0,
    Price MONEY NOT NULL DEFAULT 0,
    Cost MONEY NOT NULL DEFAULT 0,
    Taxable BIT NOT NULL DEFAULT 0,
    Taxable2 BIT NOT NULL DEFAULT 0,
    Item_Order INT NOT NULL DEFAULT 0,
    Memo_Item BIT NOT NULL DEFAULT 0,
    Bin_Location VARCHAR(50) NOT NULL DEFAULT '',
    EmployeeID INT NOT NULL DEFAULT 0,
    Default_Pricing VARCHAR(10) NOT NULL DEFAULT ''
)
GO
CREATE PROCEDURE sp_Invoices_Insert @Invoice_ID INT, @Customer_ID FLOAT, @Date_Created DATETIME, @Invoice_Number VARCHAR(50), @Date_Updated DATETIME, @Customer_Number VARCHAR(50), @Status VARCHAR(20), @Customer_Email VARCHAR(100), @Customer_Name VARCHAR(100), @Customer_Phone VARCHAR(50), @Bill_Street1 VARCHAR(100), @Bill_City VARCHAR(50), @Bill_Street2 VARCHAR(100), @Bill_State VARCHAR(50), @Bill_State_Other VARCHAR(50), @Bill_Country VARCHAR(50), @Bill_Zip VARCHAR(20), @Ship_Name VARCHAR(100), @Ship_Street1 VARCHAR(100), @Ship_City VARCHAR(50), @Ship_Street2 VARCHAR(100), @Ship_State VARCHAR(50), @Ship_State_Other VARCHAR(50), @Ship_Country VARCHAR(50), @Ship_Zi VARCHAR(20), @Invoice_Notes TEXT, @SubTotal MONEY, @Shipping MONEY, @Tax MONEY, @Tax2 MONEY, @BalanceDue MONEY, @Total MONEY, @Recur_Master FLOAT, @Next_Invoice DATETIME, @Recur_Type VARCHAR(20), @Past_Due BIT, @Recur_Error BIT, @PO VARCHAR(50), @Ship_Option FLOAT, @EmployeeID INT, @Terms VARCHAR(255), @Invoice_Date DATETIME, @Pay_By DATETIME, @Emailed_On DATETIME, @Ship_Other VARCHAR(100), @Printed_On DATETIME, @Ship_Address_Same BIT, @Tax_Rate FLOAT, @Tax_Rate2 FLOAT, @Last_Invoice DATETIME, @Template VARCHAR(100), @Print_Due_Date BIT, @Recur_Days FLOAT, @BillTo_Text TEXT, @No_Batch_Print BIT, @ShipTo_Text TEXT, @Bill_Name VARCHAR(100), @Recur_Autopay BIT AS
INSERT INTO tblInvoices (Customer_ID, Date_Created, Invoice_Number, Date_Updated, Customer_Number, Status, Customer_Email, Customer_Name, Customer_Phone, Bill_Street1,
    Bill_City, Bill_Street2, Bill_State, Bill_State_Other, Bill_Country, Bill_Zip, Ship_Name, Ship_Street1, Ship_City, Ship_Street2, Ship_State,
    Ship_State_Other, Ship_Country, Ship_Zi, Invoice_Notes, SubTotal, Shipping, Tax, Tax2, BalanceDue, Total, Recur_Master, Next_Invoice, Recur_Type,
    Past_Due, Recur_Error, PO, Ship_Option, EmployeeID, Terms, Invoice_Date, Pay_By, Emailed_On, Ship_Other, Printed_On, Ship_Address_Same, Tax_Rate,
    Tax_Rate2, Last_Invoice, Template, Print_Due_Date, Recur_Days, BillTo_Text, No_Batch_Print, ShipTo_Text, Bill_Name, Recur_Autopay)
VALUES (@Customer_ID, @Date_Created, @Invoice_Number, @Date_Updated, @Customer_Number, @Status, @Customer_Email, @Customer_Name, @Customer_Phone,
    @Bill_Street1, @Bill_City, @Bill_Street2, @Bill_State, @Bill_State_Other, @Bill_Country, @Bill_Zip, @Ship_Name, @Ship_Street1, @Ship_City,
    @Ship_Street2, @Ship_State, @Ship_State_Other, @Ship_Country, @Ship_Zi, @Invoice_Notes, @SubTotal, @Shipping, @Tax, @Tax2, @BalanceDue, @Total,
    @Recur_Master, @Next_Invoice, @Recur_Type, @Past_Due, @Recur_Error, @PO, @Ship_Option, @EmployeeID, @Terms, @Invoice_Date, @Pay_By, @Emailed_On,
    @Ship_Other, @Printed_On, @Ship_Address_Same, @Tax_Rate, @Tax_Rate2, @Last_Invoice, @Template, @Print_Due_Date, @Recur_Days, @BillTo_Text,
    @No_Batch_Print, @ShipTo_Text, @Bill_Name, @Recur_Autopay);
RETURN @@IDENTITY
GO
CREATE PROCEDURE sp_Invoices_Update @Invoice_ID INT, @Customer_ID FLOAT, @Date_Created DATETIME, @Invoice_Number VARCHAR(50), @Date_Updated DATETIME, @Customer_Number VARCHAR(50), @Status VARCHAR(20), @Customer_Email VARCHAR(100), @Customer_Name VARCHAR(100), @Customer_Phone VARCHAR(50), @Bill_Street1 VARCHAR(100), @Bill_City VARCHAR(50), @Bill_Street2 VARCHAR(100), @Bill_State VARCHAR(50), @Bill_State_Other VARCHAR(50), @Bill_Country VARCHAR(50), @Bill_Zip VARCHAR(20), @Ship_Name VARCHAR(100), @Ship_Street1 VARCHAR(100), @Ship_City VARCHAR(50), @Ship_Street2 VARCHAR(100), @Ship_State VARCHAR(50), @Ship_State_Other VARCHAR(50), @Ship_Country VARCHAR(50), @Ship_Zi VARCHAR(20), @Invoice_Notes TEXT, @SubTotal MONEY, @Shipping MONEY, @Tax MONEY, @Tax2 MONEY, @BalanceDue MONEY, @Total MONEY, @Recur_Master FLOAT, @Next_Invoice DATETIME, @Recur_Type VARCHAR(20), @Past_Due BIT, @Recur_Error BIT, @PO VARCHAR(50), @Ship_Option FLOAT, @EmployeeID INT, @Terms VARCHAR(255), @Invoice_Date DATETIME, @Pay_By DATETIME, @Emailed_On DATETIME, @Ship_Other VARCHAR(100), @Printed_On DATETIME, @Ship_Address_Same BIT, @Tax_Rate FLOAT, @Tax_Rate2 FLOAT, @Last_Invoice DATETIME, @Template VARCHAR(100), @Print_Due_Date BIT, @Recur_Days FLOAT, @BillTo_Text TEXT, @No_Batch_Print BIT, @ShipTo_Text TEXT, @Bill_Name VARCHAR(100), @Recur_Autopay BIT AS
UPDATE tblInvoices SET Customer_ID = @Customer_ID, Date_Created = @Date_Created, Invoice_Number = @Invoice_Number, Date_Updated = @Date_Updated,
    Customer_Number = @Customer_Number, Status = @Status, Customer_Email = @Customer_Email, Customer_Name = @Customer_Name,
    Customer_Phone = @Customer_Phone, Bill_Street1 = @Bill_Street1, Bill_City = @Bill_City, Bill_Street2 = @Bill_Street2, Bill_State = @Bill_State,
    Bill_State_Other = @Bill_State_Other, Bill_Country = @Bill_Country, Bill_Zip = @Bill_Zip, Ship_Name = @Ship_Name, Ship_Street1 = @Ship_Street1,
    Ship_City = @Ship_City, Ship_Street2 = @Ship_Street2, Ship_State = @Ship_State, Ship_State_Other = @Ship_State_Other, Ship_Country = @Ship_Country,
    Ship_Zi = @Ship_Zi, Invoice_Notes = @Invoice_Notes, SubTotal = @SubTotal, Shipping = @Shipping, Tax = @Tax, Tax2 = @Tax2, BalanceDue = @BalanceDue,
    Total = @Total, Recur_Master = @Recur_Master, Next_Invoice = @Next_Invoice, Recur_Type = @Recur_Type, Past_Due = @Past_Due,
    Recur_Error = @Recur_Error, PO = @PO, Ship_Option = @Ship_Option, EmployeeID = @EmployeeID, Terms = @Terms, Invoice_Date = @Invoice_Date,
    Pay_By = @Pay_By, Emailed_On = @Emailed_On, Ship_Other = @Ship_Other, Printed_On = @Printed_On, Ship_Address_Same = @Ship_Address_Same,
    Tax_Rate = @Tax_Rate, Tax_Rate2 = @Tax_Rate2, Last_Invoice = @Last_Invoice, Template = @Template, Print_Due_Date = @Print_Due_Date,
    Recur_Days = @Recur_Days, BillTo_Text = @BillTo_Text, No_Batch_Print = @No_Batch_Print, ShipTo_Text = @ShipTo_Text, Bill_Name = @Bill_Name,
    Recur_Autopay = @Recur_Autopay
WHERE Invoice_ID = @Invoice_ID
GO
CREATE PROCEDURE sp_InvoiceItems_Insert @Item_ID INT, @Invoice_ID INT, @Product_ID INT, @Product_Number VARCHAR(50), @Product_Name VARCHAR(100), @SKU VARCHAR(50), @Description TEXT, @Quantity DECIMAL, @Price MONEY, @Cost MONEY, @Taxable BIT, @Taxable2 BIT, @Item_Order INT, @Memo_Item BIT, @Bin_Location VARCHAR(50), @EmployeeID INT, @Default_Pricing VARCHAR(10) AS
INSERT INTO tblInvoiceItems (Invoice_ID, Product_ID, Product_Number, Product_Name, SKU, Description, Quantity, Price, Cost, Taxable, Taxable2, Item_Order, Memo_Item, Bin_Location,
    EmployeeID, Default_Pricing)
VALUES (@Invoice_ID, @Product_ID, @Product_Number, @Product_Name, @SKU, @Description, @Quantity, @Price, @Cost, @Taxable, @Taxable2, @Item_Order, @Memo_Item,
    @Bin_Location, @EmployeeID, @Default_Pricing);
RETURN @@IDENTITY
GO
CREATE PROCEDURE sp_InvoiceItems_Update @Item_ID INT, @Invoice_ID INT, @Product_ID INT, @Product_Number VARCHAR(50), @Product_Name VARCHAR(100), @SKU VARCHAR(50), @Description TEXT, @Quantity DECIMAL, @Price MONEY, @Cost MONEY, @Taxable BIT, @Taxable2 BIT, @Item_Order INT, @Memo_Item BIT, @Bin_Location VARCHAR(50), @EmployeeID INT, @Default_Pricing VARCHAR(10) AS
UPDATE tblInvoiceItems SET Invoice_ID = @Invoice_ID, Product_ID = @Product_ID, Product_Number = @Product_Number, Product_Name = @Product_Name, SKU = @SKU,
    Description = @Description, Quantity = @Quantity, Price = @Price, Cost = @Cost, Taxable = @Taxable, Taxable2 = @Taxable2, Item_Order = @Item_Order,
    Memo_Item = @Memo_Item, Bin_Location = @Bin_Location, EmployeeID = @EmployeeID, Default_Pricing = @Default_Pricing
WHERE Item_ID = @Item_ID
GO
CREATE PROCEDURE sp_Payments_Insert @Payment_ID INT, @Invoice_ID INT, @Customer_ID INT, @DateCreated DATETIME, @Payment_Type VARCHAR(50), @Payment_Amount MONEY, @Check_Number VARCHAR(50), @CC_Name VARCHAR(100), @CC_Street1 VARCHAR(100), @CC_Street2 VARCHAR(100), @CC_City VARCHAR(50), @CC_State VARCHAR(50), @CC_Zip VARCHAR(20), @CC_Country VARCHAR(50), @CC_Auth_ID VARCHAR(50), @CC_Number VARCHAR(50), @CC_Exp_Month VARCHAR(10), @CC_Exp_Year VARCHAR(10), @CC_CVV2 VARCHAR(10), @Notes TEXT, @Void BIT, @Transaction_Log TEXT, @Payment_Applied MONEY, @Credit_ID INT, @CreditNote_ID INT AS
INSERT INTO tblPayments (Invoice_ID, Customer_ID, DateCreated, Payment_Type, Payment_Amount, Check_Number, CC_Name, CC_Street1, CC_Street2, CC_City, CC_State, CC_Zip,
    CC_Country, CC_Auth_ID, CC_Number, CC_Exp_Month, CC_Exp_Year, CC_CVV2, Notes, Void, Transaction_Log, Payment_Applied, Credit_ID, CreditNote_ID)
VALUES (@Invoice_ID, @Customer_ID, @DateCreated, @Payment_Type, @Payment_Amount, @Check_Number, @CC_Name, @CC_Street1, @CC_Street2, @CC_City, @CC_State,
    @CC_Zip, @CC_Country, @CC_Auth_ID, @CC_Number, @CC_Exp_Month, @CC_Exp_Year, @CC_CVV2, @Notes, @Void, @Transaction_Log, @Payment_Applied,
    @Credit_ID, @CreditNote_ID);
RETURN @@IDENTITY
GO
CREATE PROCEDURE sp_Payments_Update @Payment_ID INT, @Invoice_ID INT, @Customer_ID INT, @DateCreated DATETIME, @Payment_Type VARCHAR(50), @Payment_Amount MONEY, @Check_Number VARCHAR(50), @CC_Name VARCHAR(100), @CC_Street1 VARCHAR(100), @CC_Street2 VARCHAR(100), @CC_City VARCHAR(50), @CC_State VARCHAR(50), @CC_Zip VARCHAR(20), @CC_Country VARCHAR(50), @CC_Auth_ID VARCHAR(50), @CC_Number VARCHAR(50), @CC_Exp_Month VARCHAR(10), @CC_Exp_Year VARCHAR(10), @CC_CVV2 VARCHAR(10), @Notes TEXT, @Void BIT, @Transaction_Log TEXT, @Payment_Applied MONEY, @Credit_ID INT, @CreditNote_ID INT AS
UPDATE tblPayments SET Invoice_ID = @Invoice_ID, Customer_ID = @Customer_ID, DateCreated = @DateCreated, Payment_Type = @Payment_Type, Payment_Amount = @Payment_Amount,
    Check_Number = @Check_Number, CC_Name = @CC_Name, CC_Street1 = @CC_Street1, CC_Street2 = @CC_Street2, CC_City = @CC_City, CC_State = @CC_State,
    CC_Zip = @CC_Zip, CC_Country = @CC_Country, CC_Auth_ID = @CC_Auth_ID, CC_Number = @CC_Number, CC_Exp_Month = @CC_Exp_Month,
    CC_Exp_Year = @CC_Exp_Year, CC_CVV2 = @CC_CVV2, Notes = @Notes, Void = @Void, Transaction_Log = @Transaction_Log,
    Payment_Applied = @Payment_Applied, Credit_ID = @Credit_ID, CreditNote_ID = @CreditNote_ID
WHERE Payment_ID = @Payment_ID
GO
CREATE PROCEDURE sp_Invoices_Select @Invoice_ID INT AS
SELECT * FROM tblInvoices WHERE Invoice_ID = @Invoice_ID
GO
CREATE PROCEDURE sp_Invoices_Update_Customer_ID @Invoice_ID INT, @Customer_ID FLOAT AS
UPDATE tblInvoices SET Customer_ID = @Customer_ID WHERE Invoice_ID = @Invoice_ID
GO
CREATE PROCEDURE sp_Invoice_Delete @Invoice_ID INT AS
DELETE FROM tblInvoices WHERE Invoice_ID = @Invoice_ID
GO
CREATE PROCEDURE sp_Invoices_Update_Template @Template VARCHAR(100) AS
UPDATE tblInvoices SET Template = @Template
GO
CREATE PROCEDURE sp_Invoices_Update_Terms @Terms VARCHAR(255) AS
UPDATE tblInvoices SET Terms = @Terms
GO
CREATE PROCEDURE sp_InvoiceItems_Select @Item_ID INT AS
SELECT * FROM tblInvoiceItems WHERE Item_ID = @Item_ID
GO
CREATE PROCEDURE sp_InvoiceItems_Select_List_By_Invoice_ID @Invoice_ID INT AS
SELECT Item_ID, Product_ID, Product_Number, SKU, Product_Name AS [Item Name], Description AS [Item Description], Quantity AS [QTY], Price,
    Price * Quantity AS [Line Total], Taxable, Taxable2, Memo_Item
FROM tblInvoiceItems WHERE Invoice_ID = @Invoice_ID ORDER BY Item_Order, Item_ID
GO
CREATE PROCEDURE sp_InvoiceItems_Delete @Item_ID INT AS
DELETE FROM tblInvoiceItems WHERE Item_ID = @Item_ID
GO
CREATE PROCEDURE sp_Payments_Select @Payment_ID INT AS
SELECT * FROM tblPayments WHERE Payment_ID = @Payment_ID
GO
CREATE PROCEDURE sp_Payments_Select_All @Invoice_ID INT AS
SELECT * FROM tblPayments WHERE Invoice_ID = @Invoice_ID ORDER BY DateCreated, Payment_ID
GO
CREATE PROCEDURE sp_Payments_Select_All_List @Invoice_ID INT AS
SELECT Payment_ID, DateCreated AS [Date], Payment_Type AS [Payment Type], Payment_Amount AS [Amount], Check_Number AS [Check #], Void, Notes
FROM tblPayments WHERE Invoice_ID = @Invoice_ID ORDER BY DateCreated, Payment_ID
GO
CREATE PROCEDURE sp_Payments_Select_All_Customer @Customer_ID INT AS
SELECT p.Payment_ID, p.Invoice_ID, i.Invoice_Number AS [Invoice #], p.DateCreated AS [Date], p.Payment_Type AS [Payment Type],
    p.Payment_Amount AS [Amount], p.Check_Number AS [Check #], p.Void, p.Notes
FROM tblPayments p LEFT JOIN tblInvoices i ON i.Invoice_ID = p.Invoice_ID WHERE p.Customer_ID = @Customer_ID ORDER BY p.DateCreated, p.Payment_ID
GO
CREATE PROCEDURE sp_Payments_Delete @Payment_ID INT AS
DELETE FROM tblPayments WHERE Payment_ID = @Payment_ID
GO
CREATE PROCEDURE sp_Invoice_Select_Print @Invoice_ID INT AS
SELECT i.*, it.Item_ID, it.Product_ID, it.Product_Number, it.Product_Name, it.SKU, it.Description, it.Quantity, it.Price,
    it.Price * it.Quantity AS Line_Total, it.Taxable, it.Taxable2, it.Item_Order, it.Memo_Item, it.Bin_Location
FROM tblInvoices i LEFT JOIN tblInvoiceItems it ON it.Invoice_ID = i.Invoice_ID
WHERE i.Invoice_ID = @Invoice_ID ORDER BY it.Item_Order, it.Item_ID
GO
CREATE PROCEDURE sp_Invoice_InvoiceItem_Totals @Invoice_ID INT AS
SELECT IFNULL((SELECT SUM(Price * Quantity) FROM tblInvoiceItems WHERE Invoice_ID = @Invoice_ID), 0) AS ItemsTotal,
    IFNULL((SELECT SUM(Price * Quantity) FROM tblInvoiceItems WHERE Invoice_ID = @Invoice_ID AND Taxable = 1), 0) AS ItemsTotalTax1,
    IFNULL((SELECT SUM(Price * Quantity) FROM tblInvoiceItems WHERE Invoice_ID = @Invoice_ID AND Taxable2 = 1), 0) AS ItemsTotalTax2,
    IFNULL((SELECT SUM(Payment_Amount) FROM tblPayments WHERE Invoice_ID = @Invoice_ID AND Void = 0), 0) AS PaymentTotal
GO




-- ==== Recurring invoices ====
CREATE TABLE tblRecurringInvoices (
    Rec_Invoice_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Customer_ID INT NOT NULL DEFAULT 0,
    Date_Created DATETIME,
    Invoice_Number VARCHAR(50) NOT NULL DEFAULT '',
    Date_Updated DATETIME,
    Customer_Number VARCHAR(50) NOT NULL DEFAULT '',
    Status VARCHAR(20) NOT NULL DEFAULT '',
    Customer_Email VARCHAR(100) NOT NULL DEFAULT '',
    Customer_Name VARCHAR(100) NOT NULL DEFAULT '',
    Bill_Street1 VARCHAR(100) NOT NULL DEFAULT '',
    Bill_City VARCHAR(50) NOT NULL DEFAULT '',
    Bill_Street2 VARCHAR(100) NOT NULL DEFAULT '',
    Bill_State VARCHAR(50) NOT NULL DEFAULT '',
    Bill_State_Other VARCHAR(50) NOT NULL DEFAULT '',
    Bill_Country VARCHAR(50) NOT NULL DEFAULT '',
    Bill_Zip VARCHAR(20) NOT NULL DEFAULT '',
    Ship_Name VARCHAR(100) NOT NULL DEFAULT '',
    Ship_Street1 VARCHAR(100) NOT NULL DEFAULT '',
    Ship_City VARCHAR(50) NOT NULL DEFAULT '',
    Ship_Street2 VARCHAR(100) NOT NULL DEFAULT '',
    Ship_State VARCHAR(50) NOT NULL DEFAULT '',
    Ship_State_Other VARCHAR(50) NOT NULL DEFAULT '',
    Ship_Country VARCHAR(50) NOT NULL DEFAULT '',
    Ship_Zi VARCHAR(20) NOT NULL DEFAULT '',
    Invoice_Notes TEXT NOT NULL DEFAULT '',
    SubTotal MONEY NOT NULL DEFAULT 0,
    Shipping MONEY NOT NULL DEFAULT 0,
    Tax MONEY NOT NULL DEFAULT 0,
    Tax2 MONEY NOT NULL DEFAULT 0,
    BalanceDue MONEY NOT NULL DEFAULT 0,
    Total MONEY NOT NULL DEFAULT 0,
    Recur_Master INT NOT NULL DEFAULT 0,
    Next_Invoice DATETIME,
    Recur_Type VARCHAR(20) NOT NULL DEFAULT '',
    Past_Due BIT NOT NULL DEFAULT 0,
    Recur_Error BIT NOT NULL DEFAULT 0,
    PO VARCHAR(50) NOT NULL DEFAULT '',
    Ship_Option INT NOT NULL DEFAULT 0,
    EmployeeID INT NOT NULL DEFAULT 0,
    Terms VARCHAR(255) NOT NULL DEFAULT '',
    Invoice_Date DATETIME,
    Pay_By DATETIME,
    Emailed_On DATETIME,
    Ship_Other VARCHAR(100) NOT NULL DEFAULT '',
    Printed_On DATETIME,
    Ship_Address_Same BIT NOT NULL DEFAULT 0,
    Tax_Rate FLOAT NOT NULL DEFAULT 0,
    Tax_Rate2 FLOAT NOT NULL DEFAULT 0,
    Last_Invoice DATETIME,
    Template VARCHAR(100) NOT NULL DEFAULT '',
    Print_Due_Date BIT NOT NULL DEFAULT 0,
    Recur_Days INT NOT NULL DEFAULT 0,
    BillTo_Text TEXT NOT NULL DEFAULT '',
    No_Batch_Print BIT NOT NULL DEFAULT 0,
    ShipTo_Text TEXT NOT NULL DEFAULT '',
    Bill_Name VARCHAR(100) NOT NULL DEFAULT '',
    Recur_Autopay BIT NOT NULL DEFAULT 0
)
GO
CREATE TABLE tblRecurringInvoiceItems (
    Item_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Rec_Invoice_ID INT NOT NULL DEFAULT 0,
    Product_ID INT NOT NULL DEFAULT 0,
    Product_Number VARCHAR(50) NOT NULL DEFAULT '',
    Product_Name VARCHAR(100) NOT NULL DEFAULT '',
    SKU VARCHAR(50) NOT NULL DEFAULT '',
    Description TEXT NOT NULL DEFAULT '',
    Quantity DECIMAL NOT NULL DEFAULT 0,
    Price MONEY NOT NULL DEFAULT 0,
    Cost MONEY NOT NULL DEFAULT 0,
    Taxable BIT NOT NULL DEFAULT 0,
    Taxable2 BIT NOT NULL DEFAULT 0,
    Item_Order INT NOT NULL DEFAULT 0,
    Memo_Item BIT NOT NULL DEFAULT 0,
    Bin_Location VARCHAR(50) NOT NULL DEFAULT '',
    EmployeeID INT NOT NULL DEFAULT 0,
    Default_Pricing VARCHAR(10) NOT NULL DEFAULT ''
)
GO
CREATE PROCEDURE sp_RecurringInvoices_Insert @Rec_Invoice_ID INT, @Customer_ID FLOAT, @Date_Created DATETIME, @Invoice_Number VARCHAR(50), @Date_Updated DATETIME, @Customer_Number VARCHAR(50), @Status VARCHAR(20), @Customer_Email VARCHAR(100), @Customer_Name VARCHAR(100), @Bill_Street1 VARCHAR(100), @Bill_City VARCHAR(50), @Bill_Street2 VARCHAR(100), @Bill_State VARCHAR(50), @Bill_State_Other VARCHAR(50), @Bill_Country VARCHAR(50), @Bill_Zip VARCHAR(20), @Ship_Name VARCHAR(100), @Ship_Street1 VARCHAR(100), @Ship_City VARCHAR(50), @Ship_Street2 VARCHAR(100), @Ship_State VARCHAR(50), @Ship_State_Other VARCHAR(50), @Ship_Country VARCHAR(50), @Ship_Zi VARCHAR(20), @Invoice_Notes TEXT, @SubTotal MONEY, @Shipping MONEY, @Tax MONEY, @Tax2 MONEY, @BalanceDue MONEY, @Total MONEY, @Recur_Master FLOAT, @Next_Invoice DATETIME, @Recur_Type VARCHAR(20), @Past_Due BIT, @Recur_Error BIT, @PO VARCHAR(50), @Ship_Option FLOAT, @EmployeeID INT, @Terms VARCHAR(255), @Invoice_Date DATETIME, @Pay_By DATETIME, @Emailed_On DATETIME, @Ship_Other VARCHAR(100), @Printed_On DATETIME, @Ship_Address_Same BIT, @Tax_Rate FLOAT, @Tax_Rate2 FLOAT, @Last_Invoice DATETIME, @Template VARCHAR(100), @Print_Due_Date BIT, @Recur_Days FLOAT, @BillTo_Text TEXT, @No_Batch_Print BIT, @ShipTo_Text TEXT, @Bill_Name VARCHAR(100), @Recur_Autopay BIT AS
INSERT INTO tblRecurringInvoices (Customer_ID, Date_Created, Invoice_Number, Date_Updated, Customer_Number, Status, Customer_Email, Customer_Name, Bill_Street1,
    Bill_City, Bill_Street2, Bill_State, Bill_State_Other, Bill_Country, Bill_Zip, Ship_Name, Ship_Street1, Ship_City, Ship_Street2, Ship_State,
    Ship_State_Other, Ship_Country, Ship_Zi, Invoice_Notes, SubTotal, Shipping, Tax, Tax2, BalanceDue, Total, Recur_Master, Next_Invoice, Recur_Type,
    Past_Due, Recur_Error, PO, Ship_Option, EmployeeID, Terms, Invoice_Date, Pay_By, Emailed_On, Ship_Other, Printed_On, Ship_Address_Same, Tax_Rate,
    Tax_Rate2, Last_Invoice, Template, Print_Due_Date, Recur_Days, BillTo_Text, No_Batch_Print, ShipTo_Text, Bill_Name, Recur_Autopay)
VALUES (@Customer_ID, @Date_Created, @Invoice_Number, @Date_Updated, @Customer_Number, @Status, @Customer_Email, @Customer_Name,
    @Bill_Street1, @Bill_City, @Bill_Street2, @Bill_State, @Bill_State_Other, @Bill_Country, @Bill_Zip, @Ship_Name, @Ship_Street1, @Ship_City,
    @Ship_Street2, @Ship_State, @Ship_State_Other, @Ship_Country, @Ship_Zi, @Invoice_Notes, @SubTotal, @Shipping, @Tax, @Tax2, @BalanceDue, @Total,
    @Recur_Master, @Next_Invoice, @Recur_Type, @Past_Due, @Recur_Error, @PO, @Ship_Option, @EmployeeID, @Terms, @Invoice_Date, @Pay_By, @Emailed_On,
    @Ship_Other, @Printed_On, @Ship_Address_Same, @Tax_Rate, @Tax_Rate2, @Last_Invoice, @Template, @Print_Due_Date, @Recur_Days, @BillTo_Text,
    @No_Batch_Print, @ShipTo_Text, @Bill_Name, @Recur_Autopay);
RETURN @@IDENTITY
GO
CREATE PROCEDURE sp_RecurringInvoices_Update @Rec_Invoice_ID INT, @Customer_ID FLOAT, @Date_Created DATETIME, @Invoice_Number VARCHAR(50), @Date_Updated DATETIME, @Customer_Number VARCHAR(50), @Status VARCHAR(20), @Customer_Email VARCHAR(100), @Customer_Name VARCHAR(100), @Bill_Street1 VARCHAR(100), @Bill_City VARCHAR(50), @Bill_Street2 VARCHAR(100), @Bill_State VARCHAR(50), @Bill_State_Other VARCHAR(50), @Bill_Country VARCHAR(50), @Bill_Zip VARCHAR(20), @Ship_Name VARCHAR(100), @Ship_Street1 VARCHAR(100), @Ship_City VARCHAR(50), @Ship_Street2 VARCHAR(100), @Ship_State VARCHAR(50), @Ship_State_Other VARCHAR(50), @Ship_Country VARCHAR(50), @Ship_Zi VARCHAR(20), @Invoice_Notes TEXT, @SubTotal MONEY, @Shipping MONEY, @Tax MONEY, @Tax2 MONEY, @BalanceDue MONEY, @Total MONEY, @Recur_Master FLOAT, @Next_Invoice DATETIME, @Recur_Type VARCHAR(20), @Past_Due BIT, @Recur_Error BIT, @PO VARCHAR(50), @Ship_Option FLOAT, @EmployeeID INT, @Terms VARCHAR(255), @Invoice_Date DATETIME, @Pay_By DATETIME, @Emailed_On DATETIME, @Ship_Other VARCHAR(100), @Printed_On DATETIME, @Ship_Address_Same BIT, @Tax_Rate FLOAT, @Tax_Rate2 FLOAT, @Last_Invoice DATETIME, @Template VARCHAR(100), @Print_Due_Date BIT, @Recur_Days FLOAT, @BillTo_Text TEXT, @No_Batch_Print BIT, @ShipTo_Text TEXT, @Bill_Name VARCHAR(100), @Recur_Autopay BIT AS
UPDATE tblRecurringInvoices SET Customer_ID = @Customer_ID, Date_Created = @Date_Created, Invoice_Number = @Invoice_Number, Date_Updated = @Date_Updated,
    Customer_Number = @Customer_Number, Status = @Status, Customer_Email = @Customer_Email, Customer_Name = @Customer_Name,
    Bill_Street1 = @Bill_Street1, Bill_City = @Bill_City, Bill_Street2 = @Bill_Street2, Bill_State = @Bill_State,
    Bill_State_Other = @Bill_State_Other, Bill_Country = @Bill_Country, Bill_Zip = @Bill_Zip, Ship_Name = @Ship_Name, Ship_Street1 = @Ship_Street1,
    Ship_City = @Ship_City, Ship_Street2 = @Ship_Street2, Ship_State = @Ship_State, Ship_State_Other = @Ship_State_Other, Ship_Country = @Ship_Country,
    Ship_Zi = @Ship_Zi, Invoice_Notes = @Invoice_Notes, SubTotal = @SubTotal, Shipping = @Shipping, Tax = @Tax, Tax2 = @Tax2, BalanceDue = @BalanceDue,
    Total = @Total, Recur_Master = @Recur_Master, Next_Invoice = @Next_Invoice, Recur_Type = @Recur_Type, Past_Due = @Past_Due,
    Recur_Error = @Recur_Error, PO = @PO, Ship_Option = @Ship_Option, EmployeeID = @EmployeeID, Terms = @Terms, Invoice_Date = @Invoice_Date,
    Pay_By = @Pay_By, Emailed_On = @Emailed_On, Ship_Other = @Ship_Other, Printed_On = @Printed_On, Ship_Address_Same = @Ship_Address_Same,
    Tax_Rate = @Tax_Rate, Tax_Rate2 = @Tax_Rate2, Last_Invoice = @Last_Invoice, Template = @Template, Print_Due_Date = @Print_Due_Date,
    Recur_Days = @Recur_Days, BillTo_Text = @BillTo_Text, No_Batch_Print = @No_Batch_Print, ShipTo_Text = @ShipTo_Text, Bill_Name = @Bill_Name,
    Recur_Autopay = @Recur_Autopay
WHERE Rec_Invoice_ID = @Rec_Invoice_ID
GO
CREATE PROCEDURE sp_RecurringInvoiceItems_Insert @Item_ID INT, @Rec_Invoice_ID INT, @Product_ID INT, @Product_Number VARCHAR(50), @Product_Name VARCHAR(100), @SKU VARCHAR(50), @Description TEXT, @Quantity DECIMAL, @Price MONEY, @Cost MONEY, @Taxable BIT, @Taxable2 BIT, @Item_Order INT, @Memo_Item BIT, @Bin_Location VARCHAR(50), @EmployeeID INT, @Default_Pricing VARCHAR(10) AS
INSERT INTO tblRecurringInvoiceItems (Rec_Invoice_ID, Product_ID, Product_Number, Product_Name, SKU, Description, Quantity, Price, Cost, Taxable, Taxable2, Item_Order, Memo_Item, Bin_Location,
    EmployeeID, Default_Pricing)
VALUES (@Rec_Invoice_ID, @Product_ID, @Product_Number, @Product_Name, @SKU, @Description, @Quantity, @Price, @Cost, @Taxable, @Taxable2, @Item_Order, @Memo_Item,
    @Bin_Location, @EmployeeID, @Default_Pricing);
RETURN @@IDENTITY
GO
CREATE PROCEDURE sp_RecurringInvoiceItems_Update @Item_ID INT, @Rec_Invoice_ID INT, @Product_ID INT, @Product_Number VARCHAR(50), @Product_Name VARCHAR(100), @SKU VARCHAR(50), @Description TEXT, @Quantity DECIMAL, @Price MONEY, @Cost MONEY, @Taxable BIT, @Taxable2 BIT, @Item_Order INT, @Memo_Item BIT, @Bin_Location VARCHAR(50), @EmployeeID INT, @Default_Pricing VARCHAR(10) AS
UPDATE tblRecurringInvoiceItems SET Rec_Invoice_ID = @Rec_Invoice_ID, Product_ID = @Product_ID, Product_Number = @Product_Number, Product_Name = @Product_Name, SKU = @SKU,
    Description = @Description, Quantity = @Quantity, Price = @Price, Cost = @Cost, Taxable = @Taxable, Taxable2 = @Taxable2, Item_Order = @Item_Order,
    Memo_Item = @Memo_Item, Bin_Location = @Bin_Location, EmployeeID = @EmployeeID, Default_Pricing = @Default_Pricing
WHERE Item_ID = @Item_ID
GO
CREATE PROCEDURE sp_RecurringInvoices_Select @Rec_Invoice_ID INT AS
SELECT * FROM tblRecurringInvoices WHERE Rec_Invoice_ID = @Rec_Invoice_ID
GO
CREATE PROCEDURE sp_RecurringInvoice_Delete @Rec_Invoice_ID INT AS
DELETE FROM tblRecurringInvoiceItems WHERE Rec_Invoice_ID = @Rec_Invoice_ID;
DELETE FROM tblRecurringInvoices WHERE Rec_Invoice_ID = @Rec_Invoice_ID
GO
CREATE PROCEDURE sp_RecurringInvoices_CurrentlyDue AS
SELECT Rec_Invoice_ID, Customer_ID, Customer_Name AS [Customer], Invoice_Number AS [Invoice #], Recur_Type AS [Recurs], Next_Invoice AS [Next Invoice],
    Last_Invoice AS [Last Invoice], Total
FROM tblRecurringInvoices WHERE Next_Invoice <= GETDATE() ORDER BY Next_Invoice, Rec_Invoice_ID
GO
CREATE PROCEDURE sp_RecurringInvoices_AllSearch AS
SELECT Rec_Invoice_ID, Customer_ID, Customer_Name AS [Customer], Invoice_Number AS [Invoice #], Recur_Type AS [Recurs], Next_Invoice AS [Next Invoice],
    Last_Invoice AS [Last Invoice], Total
FROM tblRecurringInvoices ORDER BY Next_Invoice, Rec_Invoice_ID
GO
CREATE PROCEDURE sp_RecurringInvoices_AllSearch_Customer @Customer_ID INT AS
SELECT Rec_Invoice_ID, Customer_ID, Customer_Name AS [Customer], Invoice_Number AS [Invoice #], Recur_Type AS [Recurs], Next_Invoice AS [Next Invoice],
    Last_Invoice AS [Last Invoice], Total
FROM tblRecurringInvoices WHERE Customer_ID = @Customer_ID ORDER BY Next_Invoice, Rec_Invoice_ID
GO
CREATE PROCEDURE sp_RecurringInvoiceItems_Select @Item_ID INT AS
SELECT * FROM tblRecurringInvoiceItems WHERE Item_ID = @Item_ID
GO
CREATE PROCEDURE sp_RecurringInvoiceItems_Select_List_By_Invoice_ID @Rec_Invoice_ID INT AS
SELECT Item_ID, Product_ID, Product_Number, SKU, Product_Name AS [Item Name], Description AS [Item Description], Quantity AS [QTY], Price,
    Price * Quantity AS [Line Total], Taxable, Taxable2, Memo_Item
FROM tblRecurringInvoiceItems WHERE Rec_Invoice_ID = @Rec_Invoice_ID ORDER BY Item_Order, Item_ID
GO
CREATE PROCEDURE sp_RecurringInvoiceItems_Select_All_Rec_Invoice_ID @Rec_Invoice_ID INT AS
SELECT * FROM tblRecurringInvoiceItems WHERE Rec_Invoice_ID = @Rec_Invoice_ID ORDER BY Item_Order, Item_ID
GO
CREATE PROCEDURE sp_RecurringInvoiceItems_Delete @Item_ID INT AS
DELETE FROM tblRecurringInvoiceItems WHERE Item_ID = @Item_ID
GO




-- ==== Quotes and templates ====
CREATE TABLE tblQuotes (
    Quote_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Customer_ID INT NOT NULL DEFAULT 0,
    Inhvoice_ID INT NOT NULL DEFAULT 0,
    Date_Created DATETIME,
    Quote_Number VARCHAR(50) NOT NULL DEFAULT '',
    Date_Updated DATETIME,
    Customer_Number VARCHAR(50) NOT NULL DEFAULT '',
    Status VARCHAR(20) NOT NULL DEFAULT '',
    Customer_Email VARCHAR(100) NOT NULL DEFAULT '',
    Customer_Name VARCHAR(100) NOT NULL DEFAULT '',
    Customer_Phone VARCHAR(50) NOT NULL DEFAULT '',
    Bill_Street1 VARCHAR(100) NOT NULL DEFAULT '',
    Bill_City VARCHAR(50) NOT NULL DEFAULT '',
    Bill_Street2 VARCHAR(100) NOT NULL DEFAULT '',
    Bill_State VARCHAR(50) NOT NULL DEFAULT '',
    Bill_State_Other VARCHAR(50) NOT NULL DEFAULT '',
    Bill_Country VARCHAR(50) NOT NULL DEFAULT '',
    Bill_Zip VARCHAR(20) NOT NULL DEFAULT '',
    Ship_Name VARCHAR(100) NOT NULL DEFAULT '',
    Ship_Street1 VARCHAR(100) NOT NULL DEFAULT '',
    Ship_City VARCHAR(50) NOT NULL DEFAULT '',
    Ship_Street2 VARCHAR(100) NOT NULL DEFAULT '',
    Ship_State VARCHAR(50) NOT NULL DEFAULT '',
    Ship_State_Other VARCHAR(50) NOT NULL DEFAULT '',
    Ship_Country VARCHAR(50) NOT NULL DEFAULT '',
    Ship_Zip VARCHAR(20) NOT NULL DEFAULT '',
    Quote_Notes TEXT NOT NULL DEFAULT '',
    SubTotal MONEY NOT NULL DEFAULT 0,
    Shipping MONEY NOT NULL DEFAULT 0,
    Tax MONEY NOT NULL DEFAULT 0,
    Tax2 MONEY NOT NULL DEFAULT 0,
    BalanceDue MONEY NOT NULL DEFAULT 0,
    Total MONEY NOT NULL DEFAULT 0,
    PO VARCHAR(50) NOT NULL DEFAULT '',
    Ship_Option INT NOT NULL DEFAULT 0,
    EmployeeID INT NOT NULL DEFAULT 0,
    Terms VARCHAR(255) NOT NULL DEFAULT '',
    Quote_Date DATETIME,
    Pay_By DATETIME,
    Emailed_On DATETIME,
    Ship_Other VARCHAR(100) NOT NULL DEFAULT '',
    Printed_On DATETIME,
    Ship_Address_Same BIT NOT NULL DEFAULT 0,
    Tax_Rate FLOAT NOT NULL DEFAULT 0,
    Tax_Rate2 FLOAT NOT NULL DEFAULT 0,
    Template VARCHAR(100) NOT NULL DEFAULT '',
    Print_Due_Date BIT NOT NULL DEFAULT 0,
    BillTo_Text TEXT NOT NULL DEFAULT '',
    No_Batch_Print BIT NOT NULL DEFAULT 0,
    ShipTo_Text TEXT NOT NULL DEFAULT '',
    Bill_Name VARCHAR(100) NOT NULL DEFAULT '',
    Recur_Autopay BIT NOT NULL DEFAULT 0,
    Valid_Until DATETIME
)
GO
CREATE TABLE tblQuoteItems (
    Item_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Quote_ID INT NOT NULL DEFAULT 0,
    Product_ID INT NOT NULL DEFAULT 0,
    Product_Number VARCHAR(50) NOT NULL DEFAULT '',
    Product_Name VARCHAR(100) NOT NULL DEFAULT '',
    SKU VARCHAR(50) NOT NULL DEFAULT '',
    Description TEXT NOT NULL DEFAULT '',
    Quantity DECIMAL NOT NULL DEFAULT 0,
    Price MONEY NOT NULL DEFAULT 0,
    Cost MONEY NOT NULL DEFAULT 0,
    Taxable BIT NOT NULL DEFAULT 0,
    Taxable2 BIT NOT NULL DEFAULT 0,
    Item_Order INT NOT NULL DEFAULT 0,
    Memo_Item BIT NOT NULL DEFAULT 0,
    Bin_Location VARCHAR(50) NOT NULL DEFAULT '',
    EmployeeID INT NOT NULL DEFAULT 0,
    Default_Pricing VARCHAR(10) NOT NULL DEFAULT ''
)
GO
CREATE TABLE tblTemplates (
    Template_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Template_Name VARCHAR(100) NOT NULL DEFAULT '',
    Template_File_Name VARCHAR(255) NOT NULL DEFAULT '',
    Template_File_Type VARCHAR(20) NOT NULL DEFAULT '',
    Template_Category VARCHAR(50) NOT NULL DEFAULT '',
    Template_Contents TEXT NOT NULL DEFAULT ''
)
GO
CREATE PROCEDURE sp_Quotes_Select @Quote_ID INT AS
SELECT Quote_ID, Customer_ID, Inhvoice_ID, Quote_Number, Date_Created, Date_Updated, Customer_Number, Status, Customer_Email, Customer_Name,
    Customer_Phone, Quote_Notes, SubTotal, Shipping, Tax, Tax2, BalanceDue, Total, PO, EmployeeID, Terms, Quote_Date, Pay_By, Emailed_On,
    Printed_On, Tax_Rate, Tax_Rate2, Template, Print_Due_Date, No_Batch_Print, Recur_Autopay, Valid_Until, Ship_Option, Ship_Other,
    BillTo_Text, ShipTo_Text, Bill_State_Other, Ship_State_Other, Bill_Name, Bill_Street1, Bill_Street2, Bill_City, Bill_State, Bill_Zip,
    Bill_Country, Ship_Address_Same, Ship_Name, Ship_Street1, Ship_Street2, Ship_City, Ship_State, Ship_Zip, Ship_Country
FROM tblQuotes WHERE Quote_ID = @Quote_ID
GO
CREATE PROCEDURE sp_Quotes_Insert @Customer_ID FLOAT, @Inhvoice_ID INT, @Date_Created DATETIME, @Quote_Number VARCHAR(50), @Date_Updated DATETIME, @Customer_Number VARCHAR(50), @Status VARCHAR(20), @Customer_Email VARCHAR(100), @Customer_Name VARCHAR(100), @Customer_Phone VARCHAR(50), @Bill_Street1 VARCHAR(100), @Bill_City VARCHAR(50), @Bill_Street2 VARCHAR(100), @Bill_State VARCHAR(50), @Bill_State_Other VARCHAR(50), @Bill_Country VARCHAR(50), @Bill_Zip VARCHAR(20), @Ship_Name VARCHAR(100), @Ship_Street1 VARCHAR(100), @Ship_City VARCHAR(50), @Ship_Street2 VARCHAR(100), @Ship_State VARCHAR(50), @Ship_State_Other VARCHAR(50), @Ship_Country VARCHAR(50), @Ship_Zip VARCHAR(20), @Quote_Notes TEXT, @SubTotal MONEY, @Shipping MONEY, @Tax MONEY, @Tax2 MONEY, @BalanceDue MONEY, @Total MONEY, @PO VARCHAR(50), @Ship_Option FLOAT, @EmployeeID INT, @Terms VARCHAR(255), @Quote_Date DATETIME, @Pay_By DATETIME, @Emailed_On DATETIME, @Ship_Other VARCHAR(100), @Printed_On DATETIME, @Ship_Address_Same BIT, @Tax_Rate FLOAT, @Tax_Rate2 FLOAT, @Template VARCHAR(100), @Print_Due_Date BIT, @BillTo_Text TEXT, @No_Batch_Print BIT, @ShipTo_Text TEXT, @Bill_Name VARCHAR(100), @Recur_Autopay BIT, @Valid_Until DATETIME AS
INSERT INTO tblQuotes (Customer_ID, Inhvoice_ID, Date_Created, Quote_Number, Date_Updated, Customer_Number, Status, Customer_Email, Customer_Name,
    Customer_Phone, Bill_Street1, Bill_City, Bill_Street2, Bill_State, Bill_State_Other, Bill_Country, Bill_Zip, Ship_Name, Ship_Street1, Ship_City,
    Ship_Street2, Ship_State, Ship_State_Other, Ship_Country, Ship_Zip, Quote_Notes, SubTotal, Shipping, Tax, Tax2, BalanceDue, Total, PO,
    Ship_Option, EmployeeID, Terms, Quote_Date, Pay_By, Emailed_On, Ship_Other, Printed_On, Ship_Address_Same, Tax_Rate, Tax_Rate2, Template,
    Print_Due_Date, BillTo_Text, No_Batch_Print, ShipTo_Text, Bill_Name, Recur_Autopay, Valid_Until)
VALUES (@Customer_ID, @Inhvoice_ID, @Date_Created, @Quote_Number, @Date_Updated, @Customer_Number, @Status, @Customer_Email, @Customer_Name,
    @Customer_Phone, @Bill_Street1, @Bill_City, @Bill_Street2, @Bill_State, @Bill_State_Other, @Bill_Country, @Bill_Zip, @Ship_Name, @Ship_Street1, @Ship_City,
    @Ship_Street2, @Ship_State, @Ship_State_Other, @Ship_Country, @Ship_Zip, @Quote_Notes, @SubTotal, @Shipping, @Tax, @Tax2, @BalanceDue, @Total, @PO,
    @Ship_Option, @EmployeeID, @Terms, @Quote_Date, @Pay_By, @Emailed_On, @Ship_Other, @Printed_On, @Ship_Address_Same, @Tax_Rate, @Tax_Rate2, @Template,
    @Print_Due_Date, @BillTo_Text, @No_Batch_Print, @ShipTo_Text, @Bill_Name, @Recur_Autopay, @Valid_Until);
RETURN @@IDENTITY
GO
CREATE PROCEDURE sp_Quotes_Update @Quote_ID INT, @Customer_ID FLOAT, @Inhvoice_ID INT, @Date_Created DATETIME, @Quote_Number VARCHAR(50), @Date_Updated DATETIME, @Customer_Number VARCHAR(50), @Status VARCHAR(20), @Customer_Email VARCHAR(100), @Customer_Name VARCHAR(100), @Customer_Phone VARCHAR(50), @Bill_Street1 VARCHAR(100), @Bill_City VARCHAR(50), @Bill_Street2 VARCHAR(100), @Bill_State VARCHAR(50), @Bill_State_Other VARCHAR(50), @Bill_Country VARCHAR(50), @Bill_Zip VARCHAR(20), @Ship_Name VARCHAR(100), @Ship_Street1 VARCHAR(100), @Ship_City VARCHAR(50), @Ship_Street2 VARCHAR(100), @Ship_State VARCHAR(50), @Ship_State_Other VARCHAR(50), @Ship_Country VARCHAR(50), @Ship_Zip VARCHAR(20), @Quote_Notes TEXT, @SubTotal MONEY, @Shipping MONEY, @Tax MONEY, @Tax2 MONEY, @BalanceDue MONEY, @Total MONEY, @PO VARCHAR(50), @Ship_Option FLOAT, @EmployeeID INT, @Terms VARCHAR(255), @Quote_Date DATETIME, @Pay_By DATETIME, @Emailed_On DATETIME, @Ship_Other VARCHAR(100), @Printed_On DATETIME, @Ship_Address_Same BIT, @Tax_Rate FLOAT, @Tax_Rate2 FLOAT, @Template VARCHAR(100), @Print_Due_Date BIT, @BillTo_Text TEXT, @No_Batch_Print BIT, @ShipTo_Text TEXT, @Bill_Name VARCHAR(100), @Recur_Autopay BIT, @Valid_Until DATETIME AS
UPDATE tblQuotes SET Customer_ID = @Customer_ID, Inhvoice_ID = @Inhvoice_ID, Date_Created = @Date_Created, Quote_Number = @Quote_Number,
    Date_Updated = @Date_Updated, Customer_Number = @Customer_Number, Status = @Status, Customer_Email = @Customer_Email, Customer_Name = @Customer_Name,
    Customer_Phone = @Customer_Phone, Bill_Street1 = @Bill_Street1, Bill_City = @Bill_City, Bill_Street2 = @Bill_Street2, Bill_State = @Bill_State,
    Bill_State_Other = @Bill_State_Other, Bill_Country = @Bill_Country, Bill_Zip = @Bill_Zip, Ship_Name = @Ship_Name, Ship_Street1 = @Ship_Street1,
    Ship_City = @Ship_City, Ship_Street2 = @Ship_Street2, Ship_State = @Ship_State, Ship_State_Other = @Ship_State_Other, Ship_Country = @Ship_Country,
    Ship_Zip = @Ship_Zip, Quote_Notes = @Quote_Notes, SubTotal = @SubTotal, Shipping = @Shipping, Tax = @Tax, Tax2 = @Tax2, BalanceDue = @BalanceDue,
    Total = @Total, PO = @PO, Ship_Option = @Ship_Option, EmployeeID = @EmployeeID, Terms = @Terms, Quote_Date = @Quote_Date, Pay_By = @Pay_By,
    Emailed_On = @Emailed_On, Ship_Other = @Ship_Other, Printed_On = @Printed_On, Ship_Address_Same = @Ship_Address_Same, Tax_Rate = @Tax_Rate,
    Tax_Rate2 = @Tax_Rate2, Template = @Template, Print_Due_Date = @Print_Due_Date, BillTo_Text = @BillTo_Text, No_Batch_Print = @No_Batch_Print,
    ShipTo_Text = @ShipTo_Text, Bill_Name = @Bill_Name, Recur_Autopay = @Recur_Autopay, Valid_Until = @Valid_Until
WHERE Quote_ID = @Quote_ID
GO
CREATE PROCEDURE sp_Quote_Delete @Quote_ID INT AS
DELETE FROM tblQuoteItems WHERE Quote_ID = @Quote_ID;
DELETE FROM tblQuotes WHERE Quote_ID = @Quote_ID
GO
CREATE PROCEDURE sp_Quote_Select_Print @Quote_ID INT AS
SELECT q.*, i.Item_ID, i.Product_ID, i.Product_Number, i.Product_Name, i.SKU, i.Description, i.Quantity, i.Price, i.Cost, i.Taxable, i.Taxable2,
    i.Item_Order, i.Memo_Item, i.Bin_Location, i.Default_Pricing, i.Price * i.Quantity AS Line_Total
FROM tblQuotes q LEFT JOIN tblQuoteItems i ON i.Quote_ID = q.Quote_ID
WHERE q.Quote_ID = @Quote_ID ORDER BY i.Item_Order, i.Item_ID
GO
CREATE PROCEDURE sp_QuoteItems_Select @Item_ID INT AS
SELECT * FROM tblQuoteItems WHERE Item_ID = @Item_ID
GO
CREATE PROCEDURE sp_QuoteItems_Select_All @Quote_ID INT AS
SELECT * FROM tblQuoteItems WHERE Quote_ID = @Quote_ID ORDER BY Item_Order, Item_ID
GO
CREATE PROCEDURE sp_QuoteItems_Select_List_By_Quote_ID @Quote_ID INT AS
SELECT Item_ID, SKU, Product_Name AS [Item Name], Description AS [Item Description], Quantity AS [QTY], Price, Price * Quantity AS [Line Total]
FROM tblQuoteItems WHERE Quote_ID = @Quote_ID ORDER BY Item_Order, Item_ID
GO
CREATE PROCEDURE sp_QuoteItems_Insert @Quote_ID INT, @Product_ID INT, @Product_Number VARCHAR(50), @Product_Name VARCHAR(100), @SKU VARCHAR(50), @Description TEXT, @Quantity DECIMAL, @Price MONEY, @Cost MONEY, @Taxable BIT, @Taxable2 BIT, @Item_Order INT, @Memo_Item BIT, @Bin_Location VARCHAR(50), @EmployeeID INT, @Default_Pricing VARCHAR(10) AS
INSERT INTO tblQuoteItems (Quote_ID, Product_ID, Product_Number, Product_Name, SKU, Description, Quantity, Price, Cost, Taxable, Taxable2, Item_Order,
    Memo_Item, Bin_Location, EmployeeID, Default_Pricing)
VALUES (@Quote_ID, @Product_ID, @Product_Number, @Product_Name, @SKU, @Description, @Quantity, @Price, @Cost, @Taxable, @Taxable2, @Item_Order,
    @Memo_Item, @Bin_Location, @EmployeeID, @Default_Pricing);
RETURN @@IDENTITY
GO
CREATE PROCEDURE sp_QuoteItems_Update @Item_ID INT, @Quote_ID INT, @Product_ID INT, @Product_Number VARCHAR(50), @Product_Name VARCHAR(100), @SKU VARCHAR(50), @Description TEXT, @Quantity DECIMAL, @Price MONEY, @Cost MONEY, @Taxable BIT, @Taxable2 BIT, @Item_Order INT, @Memo_Item BIT, @Bin_Location VARCHAR(50), @EmployeeID INT, @Default_Pricing VARCHAR(10) AS
UPDATE tblQuoteItems SET Quote_ID = @Quote_ID, Product_ID = @Product_ID, Product_Number = @Product_Number, Product_Name = @Product_Name, SKU = @SKU,
    Description = @Description, Quantity = @Quantity, Price = @Price, Cost = @Cost, Taxable = @Taxable, Taxable2 = @Taxable2, Item_Order = @Item_Order,
    Memo_Item = @Memo_Item, Bin_Location = @Bin_Location, EmployeeID = @EmployeeID, Default_Pricing = @Default_Pricing
WHERE Item_ID = @Item_ID
GO
CREATE PROCEDURE sp_QuoteItems_Delete @Item_ID INT AS
DELETE FROM tblQuoteItems WHERE Item_ID = @Item_ID
GO
CREATE PROCEDURE sp_QuoteItems_Profit @Quote_ID INT AS
SELECT IFNULL(SUM(Price * Quantity), 0) AS Retail, IFNULL(SUM(Cost * Quantity), 0) AS Cost,
    IFNULL(SUM((Price - Cost) * Quantity), 0) AS Profit
FROM tblQuoteItems WHERE Quote_ID = @Quote_ID
GO
CREATE PROCEDURE sp_Templates_Select @Template_Name VARCHAR(100), @Template_Category VARCHAR(50) AS
SELECT * FROM tblTemplates WHERE Template_Name = @Template_Name AND Template_Category = @Template_Category
GO
CREATE PROCEDURE sp_Templates_Select_All @Template_Category VARCHAR(50) AS
SELECT * FROM tblTemplates WHERE Template_Category = @Template_Category ORDER BY Template_Name
GO




-- ==== Purchase orders ====
CREATE TABLE tblPO (
    PO_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Vendor_ID INT NOT NULL DEFAULT 0,
    Invoice_ID INT NOT NULL DEFAULT 0,
    EmployeeID INT NOT NULL DEFAULT 0,
    PO_Number VARCHAR(50) NOT NULL DEFAULT '',
    Invoice_Number VARCHAR(50) NOT NULL DEFAULT '',
    PO_Date_Created DATETIME,
    PO_Date_Updated DATETIME,
    PO_Status VARCHAR(20) NOT NULL DEFAULT '',
    Vendor_Email VARCHAR(100) NOT NULL DEFAULT '',
    Vendor_Name VARCHAR(100) NOT NULL DEFAULT '',
    Vendor_Phone VARCHAR(30) NOT NULL DEFAULT '',
    Bill_Street1 VARCHAR(100) NOT NULL DEFAULT '',
    Bill_City VARCHAR(50) NOT NULL DEFAULT '',
    Bill_Street2 VARCHAR(100) NOT NULL DEFAULT '',
    Bill_State VARCHAR(50) NOT NULL DEFAULT '',
    Bill_State_Other VARCHAR(50) NOT NULL DEFAULT '',
    Bill_Country VARCHAR(50) NOT NULL DEFAULT '',
    Bill_Zip VARCHAR(20) NOT NULL DEFAULT '',
    Ship_Name VARCHAR(100) NOT NULL DEFAULT '',
    Ship_Street1 VARCHAR(100) NOT NULL DEFAULT '',
    Ship_City VARCHAR(50) NOT NULL DEFAULT '',
    Ship_Street2 VARCHAR(100) NOT NULL DEFAULT '',
    Ship_State VARCHAR(50) NOT NULL DEFAULT '',
    Ship_State_Other VARCHAR(50) NOT NULL DEFAULT '',
    Ship_Country VARCHAR(50) NOT NULL DEFAULT '',
    Ship_Zip VARCHAR(20) NOT NULL DEFAULT '',
    PO_Notes TEXT NOT NULL DEFAULT '',
    PO_SubTotal MONEY NOT NULL DEFAULT 0,
    PO_Shipping MONEY NOT NULL DEFAULT 0,
    PO_Tax MONEY NOT NULL DEFAULT 0,
    PO_Tax2 MONEY NOT NULL DEFAULT 0,
    PO_BalanceDue MONEY NOT NULL DEFAULT 0,
    PO_Total MONEY NOT NULL DEFAULT 0,
    Ship_Option FLOAT NOT NULL DEFAULT 0,
    Terms VARCHAR(50) NOT NULL DEFAULT '',
    PO_Date DATETIME,
    PO_Pay_By DATETIME,
    Ship_Other VARCHAR(100) NOT NULL DEFAULT '',
    PO_Printed_On DATETIME,
    Ship_Address_Same BIT NOT NULL DEFAULT 0,
    PO_Tax_Rate FLOAT NOT NULL DEFAULT 0,
    PO_Tax_Rate2 FLOAT NOT NULL DEFAULT 0,
    Template VARCHAR(100) NOT NULL DEFAULT '',
    BillTo_Text TEXT NOT NULL DEFAULT '',
    ShipTo_Text TEXT NOT NULL DEFAULT '',
    Bill_Name VARCHAR(100) NOT NULL DEFAULT ''
)
GO
CREATE TABLE tblPOItemsOrdered (
    PO_Order_Item_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    PO_ID INT NOT NULL DEFAULT 0,
    Product_ID INT NOT NULL DEFAULT 0,
    Product_Number VARCHAR(50) NOT NULL DEFAULT '',
    Product_Name VARCHAR(100) NOT NULL DEFAULT '',
    Vendor_Code VARCHAR(50) NOT NULL DEFAULT '',
    Quantity DECIMAL NOT NULL DEFAULT 0,
    Discount MONEY NOT NULL DEFAULT 0,
    Unit_Price MONEY NOT NULL DEFAULT 0,
    SubTotal MONEY NOT NULL DEFAULT 0,
    DiscPercent BIT NOT NULL DEFAULT 0
)
GO
CREATE TABLE tblPOItemsReceived (
    PO_Receive_Item_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    PO_ID INT NOT NULL DEFAULT 0,
    Product_ID INT NOT NULL DEFAULT 0,
    Product_Number VARCHAR(50) NOT NULL DEFAULT '',
    Vendor_Code VARCHAR(50) NOT NULL DEFAULT '',
    Quantity DECIMAL NOT NULL DEFAULT 0,
    Date_Received DATETIME,
    Item_Received BIT NOT NULL DEFAULT 0
)
GO
CREATE TABLE tblPOItemsReturned (
    PO_Return_Item_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    PO_ID INT NOT NULL DEFAULT 0,
    Product_ID INT NOT NULL DEFAULT 0,
    Product_Number VARCHAR(50) NOT NULL DEFAULT '',
    Vendor_Code VARCHAR(50) NOT NULL DEFAULT '',
    Quantity DECIMAL NOT NULL DEFAULT 0,
    Discount MONEY NOT NULL DEFAULT 0,
    Unit_Price MONEY NOT NULL DEFAULT 0,
    SubTotal MONEY NOT NULL DEFAULT 0,
    DiscPercent BIT NOT NULL DEFAULT 0
)
GO
CREATE TABLE tblPOItemsUnstock (
    PO_Unstock_Item_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    PO_ID INT NOT NULL DEFAULT 0,
    Product_ID INT NOT NULL DEFAULT 0,
    Product_Number VARCHAR(50) NOT NULL DEFAULT '',
    Quantity DECIMAL NOT NULL DEFAULT 0,
    Date_Unstocked DATETIME,
    Item_Unstocked BIT NOT NULL DEFAULT 0
)
GO
CREATE TABLE tblPOPayments (
    PO_Payment_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    PO_ID INT NOT NULL DEFAULT 0,
    DateCreated DATETIME,
    Payment_Type VARCHAR(50) NOT NULL DEFAULT '',
    Payment_Amount MONEY NOT NULL DEFAULT 0,
    Check_Number VARCHAR(50) NOT NULL DEFAULT '',
    CC_Name VARCHAR(100) NOT NULL DEFAULT '',
    CC_Street1 VARCHAR(100) NOT NULL DEFAULT '',
    CC_Street2 VARCHAR(100) NOT NULL DEFAULT '',
    CC_City VARCHAR(50) NOT NULL DEFAULT '',
    CC_State VARCHAR(50) NOT NULL DEFAULT '',
    CC_Zip VARCHAR(20) NOT NULL DEFAULT '',
    CC_Country VARCHAR(50) NOT NULL DEFAULT '',
    CC_Auth_ID VARCHAR(50) NOT NULL DEFAULT '',
    CC_Number VARCHAR(50) NOT NULL DEFAULT '',
    CC_Exp_Month VARCHAR(10) NOT NULL DEFAULT '',
    CC_Exp_Year VARCHAR(10) NOT NULL DEFAULT '',
    CC_CVV2 VARCHAR(10) NOT NULL DEFAULT '',
    Notes TEXT NOT NULL DEFAULT '',
    Void BIT NOT NULL DEFAULT 0,
    Transaction_Log TEXT NOT NULL DEFAULT '',
    Payment_Applied MONEY NOT NULL DEFAULT 0
)
GO
CREATE PROCEDURE sp_PO_Select @PO_ID INT AS
SELECT * FROM tblPO WHERE PO_ID = @PO_ID
GO
CREATE PROCEDURE sp_PO_Select_All AS
SELECT * FROM tblPO ORDER BY PO_Number
GO
CREATE PROCEDURE sp_PO_Insert @PO_ID INT, @Vendor_ID INT, @Invoice_ID INT, @EmployeeID INT, @PO_Number VARCHAR(50), @Invoice_Number VARCHAR(50), @PO_Date_Created DATETIME, @PO_Date_Updated DATETIME, @PO_Status VARCHAR(20), @Vendor_Email VARCHAR(100), @Vendor_Name VARCHAR(100), @Vendor_Phone VARCHAR(30), @Bill_Street1 VARCHAR(100), @Bill_City VARCHAR(50), @Bill_Street2 VARCHAR(100), @Bill_State VARCHAR(50), @Bill_State_Other VARCHAR(50), @Bill_Country VARCHAR(50), @Bill_Zip VARCHAR(20), @Ship_Name VARCHAR(100), @Ship_Street1 VARCHAR(100), @Ship_City VARCHAR(50), @Ship_Street2 VARCHAR(100), @Ship_State VARCHAR(50), @Ship_State_Other VARCHAR(50), @Ship_Country VARCHAR(50), @Ship_Zip VARCHAR(20), @PO_Notes TEXT, @PO_SubTotal MONEY, @PO_Shipping MONEY, @PO_Tax MONEY, @PO_Tax2 MONEY, @PO_BalanceDue MONEY, @PO_Total MONEY, @Ship_Option FLOAT, @Terms VARCHAR(50), @PO_Date DATETIME, @PO_Pay_By DATETIME, @Ship_Other VARCHAR(100), @PO_Printed_On DATETIME, @Ship_Address_Same BIT, @PO_Tax_Rate FLOAT, @PO_Tax_Rate2 FLOAT, @Template VARCHAR(100), @BillTo_Text TEXT, @ShipTo_Text TEXT, @Bill_Name VARCHAR(100) AS
INSERT INTO tblPO (Vendor_ID, Invoice_ID, EmployeeID, PO_Number, Invoice_Number, PO_Date_Created, PO_Date_Updated, PO_Status, Vendor_Email, Vendor_Name,
    Vendor_Phone, Bill_Street1, Bill_City, Bill_Street2, Bill_State, Bill_State_Other, Bill_Country, Bill_Zip, Ship_Name, Ship_Street1,
    Ship_City, Ship_Street2, Ship_State, Ship_State_Other, Ship_Country, Ship_Zip, PO_Notes, PO_SubTotal, PO_Shipping, PO_Tax, PO_Tax2,
    PO_BalanceDue, PO_Total, Ship_Option, Terms, PO_Date, PO_Pay_By, Ship_Other, PO_Printed_On, Ship_Address_Same, PO_Tax_Rate, PO_Tax_Rate2,
    Template, BillTo_Text, ShipTo_Text, Bill_Name)
VALUES (@Vendor_ID, @Invoice_ID, @EmployeeID, @PO_Number, @Invoice_Number, @PO_Date_Created, @PO_Date_Updated, @PO_Status, @Vendor_Email,
    @Vendor_Name, @Vendor_Phone, @Bill_Street1, @Bill_City, @Bill_Street2, @Bill_State, @Bill_State_Other, @Bill_Country, @Bill_Zip,
    @Ship_Name, @Ship_Street1, @Ship_City, @Ship_Street2, @Ship_State, @Ship_State_Other, @Ship_Country, @Ship_Zip, @PO_Notes, @PO_SubTotal,
    @PO_Shipping, @PO_Tax, @PO_Tax2, @PO_BalanceDue, @PO_Total, @Ship_Option, @Terms, @PO_Date, @PO_Pay_By, @Ship_Other, @PO_Printed_On,
    @Ship_Address_Same, @PO_Tax_Rate, @PO_Tax_Rate2, @Template, @BillTo_Text, @ShipTo_Text, @Bill_Name);
RETURN @@IDENTITY
GO
CREATE PROCEDURE sp_PO_Update @PO_ID INT, @Vendor_ID INT, @Invoice_ID INT, @EmployeeID INT, @PO_Number VARCHAR(50), @Invoice_Number VARCHAR(50), @PO_Date_Created DATETIME, @PO_Date_Updated DATETIME, @PO_Status VARCHAR(20), @Vendor_Email VARCHAR(100), @Vendor_Name VARCHAR(100), @Vendor_Phone VARCHAR(30), @Bill_Street1 VARCHAR(100), @Bill_City VARCHAR(50), @Bill_Street2 VARCHAR(100), @Bill_State VARCHAR(50), @Bill_State_Other VARCHAR(50), @Bill_Country VARCHAR(50), @Bill_Zip VARCHAR(20), @Ship_Name VARCHAR(100), @Ship_Street1 VARCHAR(100), @Ship_City VARCHAR(50), @Ship_Street2 VARCHAR(100), @Ship_State VARCHAR(50), @Ship_State_Other VARCHAR(50), @Ship_Country VARCHAR(50), @Ship_Zip VARCHAR(20), @PO_Notes TEXT, @PO_SubTotal MONEY, @PO_Shipping MONEY, @PO_Tax MONEY, @PO_Tax2 MONEY, @PO_BalanceDue MONEY, @PO_Total MONEY, @Ship_Option FLOAT, @Terms VARCHAR(50), @PO_Date DATETIME, @PO_Pay_By DATETIME, @Ship_Other VARCHAR(100), @PO_Printed_On DATETIME, @Ship_Address_Same BIT, @PO_Tax_Rate FLOAT, @PO_Tax_Rate2 FLOAT, @Template VARCHAR(100), @BillTo_Text TEXT, @ShipTo_Text TEXT, @Bill_Name VARCHAR(100) AS
UPDATE tblPO SET Vendor_ID = @Vendor_ID, Invoice_ID = @Invoice_ID, EmployeeID = @EmployeeID, PO_Number = @PO_Number, Invoice_Number = @Invoice_Number,
    PO_Date_Created = @PO_Date_Created, PO_Date_Updated = @PO_Date_Updated, PO_Status = @PO_Status, Vendor_Email = @Vendor_Email,
    Vendor_Name = @Vendor_Name, Vendor_Phone = @Vendor_Phone, Bill_Street1 = @Bill_Street1, Bill_City = @Bill_City,
    Bill_Street2 = @Bill_Street2, Bill_State = @Bill_State, Bill_State_Other = @Bill_State_Other, Bill_Country = @Bill_Country,
    Bill_Zip = @Bill_Zip, Ship_Name = @Ship_Name, Ship_Street1 = @Ship_Street1, Ship_City = @Ship_City, Ship_Street2 = @Ship_Street2,
    Ship_State = @Ship_State, Ship_State_Other = @Ship_State_Other, Ship_Country = @Ship_Country, Ship_Zip = @Ship_Zip, PO_Notes = @PO_Notes,
    PO_SubTotal = @PO_SubTotal, PO_Shipping = @PO_Shipping, PO_Tax = @PO_Tax, PO_Tax2 = @PO_Tax2, PO_BalanceDue = @PO_BalanceDue,
    PO_Total = @PO_Total, Ship_Option = @Ship_Option, Terms = @Terms, PO_Date = @PO_Date, PO_Pay_By = @PO_Pay_By, Ship_Other = @Ship_Other,
    PO_Printed_On = @PO_Printed_On, Ship_Address_Same = @Ship_Address_Same, PO_Tax_Rate = @PO_Tax_Rate, PO_Tax_Rate2 = @PO_Tax_Rate2,
    Template = @Template, BillTo_Text = @BillTo_Text, ShipTo_Text = @ShipTo_Text, Bill_Name = @Bill_Name
WHERE PO_ID = @PO_ID
GO
CREATE PROCEDURE sp_PO_Delete @PO_ID INT AS
DELETE FROM tblPOItemsOrdered WHERE PO_ID = @PO_ID;
DELETE FROM tblPOItemsReceived WHERE PO_ID = @PO_ID;
DELETE FROM tblPOItemsReturned WHERE PO_ID = @PO_ID;
DELETE FROM tblPOItemsUnstock WHERE PO_ID = @PO_ID;
DELETE FROM tblPOPayments WHERE PO_ID = @PO_ID;
DELETE FROM tblPO WHERE PO_ID = @PO_ID
GO
CREATE PROCEDURE sp_PO_Select_Print @PO_ID INT AS
SELECT p.*, i.Customer_ID, it.PO_Order_Item_ID, it.Product_ID, it.Product_Number, it.Product_Name, it.Vendor_Code, it.Quantity, it.Discount,
    it.Unit_Price, it.SubTotal, it.DiscPercent
FROM tblPO p LEFT JOIN tblPOItemsOrdered it ON it.PO_ID = p.PO_ID LEFT JOIN tblInvoices i ON i.Invoice_ID = p.Invoice_ID
WHERE p.PO_ID = @PO_ID ORDER BY it.PO_Order_Item_ID
GO
CREATE PROCEDURE sp_POItemsOrdered_Select @PO_Order_Item_ID INT AS
SELECT * FROM tblPOItemsOrdered WHERE PO_Order_Item_ID = @PO_Order_Item_ID
GO
CREATE PROCEDURE sp_POItemsOrdered_Select_All AS
SELECT * FROM tblPOItemsOrdered ORDER BY PO_Order_Item_ID
GO
CREATE PROCEDURE sp_POItemsOrdered_Select_All_PO @PO_ID INT AS
SELECT * FROM tblPOItemsOrdered WHERE PO_ID = @PO_ID ORDER BY PO_Order_Item_ID
GO
CREATE PROCEDURE sp_POItemsOrdered_Insert @PO_Order_Item_ID INT, @PO_ID INT, @Product_ID INT, @Product_Number VARCHAR(50), @Product_Name VARCHAR(100), @Vendor_Code VARCHAR(50), @Quantity DECIMAL, @Discount MONEY, @Unit_Price MONEY, @SubTotal MONEY, @DiscPercent BIT AS
INSERT INTO tblPOItemsOrdered (PO_ID, Product_ID, Product_Number, Product_Name, Vendor_Code, Quantity, Discount, Unit_Price, SubTotal, DiscPercent)
VALUES (@PO_ID, @Product_ID, @Product_Number, @Product_Name, @Vendor_Code, @Quantity, @Discount, @Unit_Price, @SubTotal, @DiscPercent);
RETURN @@IDENTITY
GO
CREATE PROCEDURE sp_POItemsOrdered_Update @PO_Order_Item_ID INT, @PO_ID INT, @Product_ID INT, @Product_Number VARCHAR(50), @Product_Name VARCHAR(100), @Vendor_Code VARCHAR(50), @Quantity DECIMAL, @Discount MONEY, @Unit_Price MONEY, @SubTotal MONEY, @DiscPercent BIT AS
UPDATE tblPOItemsOrdered SET PO_ID = @PO_ID, Product_ID = @Product_ID, Product_Number = @Product_Number, Product_Name = @Product_Name, Vendor_Code = @Vendor_Code,
    Quantity = @Quantity, Discount = @Discount, Unit_Price = @Unit_Price, SubTotal = @SubTotal, DiscPercent = @DiscPercent
WHERE PO_Order_Item_ID = @PO_Order_Item_ID
GO
CREATE PROCEDURE sp_POItemsReceived_Select @PO_Receive_Item_ID INT AS
SELECT * FROM tblPOItemsReceived WHERE PO_Receive_Item_ID = @PO_Receive_Item_ID
GO
CREATE PROCEDURE sp_POItemsReceived_Select_All AS
SELECT * FROM tblPOItemsReceived ORDER BY PO_Receive_Item_ID
GO
CREATE PROCEDURE sp_POItemsReceived_Select_All_PO @PO_ID INT AS
SELECT * FROM tblPOItemsReceived WHERE PO_ID = @PO_ID ORDER BY PO_Receive_Item_ID
GO
CREATE PROCEDURE sp_POItemsReceived_Insert @PO_Receive_Item_ID INT, @PO_ID INT, @Product_ID INT, @Product_Number VARCHAR(50), @Vendor_Code VARCHAR(50), @Quantity DECIMAL, @Date_Received DATETIME,, @Item_Received BIT AS
INSERT INTO tblPOItemsReceived (PO_ID, Product_ID, Product_Number, Vendor_Code, Quantity, Date_Received, Item_Received)
VALUES (@PO_ID, @Product_ID, @Product_Number, @Vendor_Code, @Quantity, @Date_Received, @Item_Received);
RETURN @@IDENTITY
GO
CREATE PROCEDURE sp_POItemsReceived_Update @PO_Receive_Item_ID INT, @PO_ID INT, @Product_ID INT, @Product_Number VARCHAR(50), @Vendor_Code VARCHAR(50), @Quantity DECIMAL, @Date_Received DATETIME,, @Item_Received BIT AS
UPDATE tblPOItemsReceived SET PO_ID = @PO_ID, Product_ID = @Product_ID, Product_Number = @Product_Number, Vendor_Code = @Vendor_Code, Quantity = @Quantity,
    Date_Received = @Date_Received, Item_Received = @Item_Received
WHERE PO_Receive_Item_ID = @PO_Receive_Item_ID
GO
CREATE PROCEDURE sp_POItemsReturned_Select @PO_Return_Item_ID INT AS
SELECT * FROM tblPOItemsReturned WHERE PO_Return_Item_ID = @PO_Return_Item_ID
GO
CREATE PROCEDURE sp_POItemsReturned_Select_All AS
SELECT * FROM tblPOItemsReturned ORDER BY PO_Return_Item_ID
GO
CREATE PROCEDURE sp_POItemsReturned_Select_All_PO @PO_ID INT AS
SELECT * FROM tblPOItemsReturned WHERE PO_ID = @PO_ID ORDER BY PO_Return_Item_ID
GO
CREATE PROCEDURE sp_POItemsReturned_Insert @PO_Return_Item_ID INT, @PO_ID INT, @Product_ID INT, @Product_Number VARCHAR(50), @Vendor_Code VARCHAR(50), @Quantity DECIMAL, @Discount MONEY, @Unit_Price MONEY, @SubTotal MONEY, @DiscPercent BIT AS
INSERT INTO tblPOItemsReturned (PO_ID, Product_ID, Product_Number, Vendor_Code, Quantity, Discount, Unit_Price, SubTotal, DiscPercent)
VALUES (@PO_ID, @Product_ID, @Product_Number, @Vendor_Code, @Quantity, @Discount, @Unit_Price, @SubTotal, @DiscPercent);
RETURN @@IDENTITY
GO
CREATE PROCEDURE sp_POItemsReturned_Update @PO_Return_Item_ID INT, @PO_ID INT, @Product_ID INT, @Product_Number VARCHAR(50), @Vendor_Code VARCHAR(50), @Quantity DECIMAL, @Discount MONEY, @Unit_Price MONEY, @SubTotal MONEY, @DiscPercent BIT AS
UPDATE tblPOItemsReturned SET PO_ID = @PO_ID, Product_ID = @Product_ID, Product_Number = @Product_Number, Vendor_Code = @Vendor_Code, Quantity = @Quantity,
    Discount = @Discount, Unit_Price = @Unit_Price, SubTotal = @SubTotal, DiscPercent = @DiscPercent
WHERE PO_Return_Item_ID = @PO_Return_Item_ID
GO
CREATE PROCEDURE sp_POItemsUnstock_Select @PO_Unstock_Item_ID INT AS
SELECT * FROM tblPOItemsUnstock WHERE PO_Unstock_Item_ID = @PO_Unstock_Item_ID
GO
CREATE PROCEDURE sp_POItemsUnstock_Select_All AS
SELECT * FROM tblPOItemsUnstock ORDER BY PO_Unstock_Item_ID
GO
CREATE PROCEDURE sp_POItemsUnstock_Select_All_PO @PO_ID INT AS
SELECT * FROM tblPOItemsUnstock WHERE PO_ID = @PO_ID ORDER BY PO_Unstock_Item_ID
GO
CREATE PROCEDURE sp_POItemsUnstock_Insert @PO_Unstock_Item_ID INT, @PO_ID INT, @Product_ID INT, @Product_Number VARCHAR(50), @Quantity DECIMAL, @Date_Unstocked DATETIME,, @Item_Unstocked BIT AS
INSERT INTO tblPOItemsUnstock (PO_ID, Product_ID, Product_Number, Quantity, Date_Unstocked, Item_Unstocked)
VALUES (@PO_ID, @Product_ID, @Product_Number, @Quantity, @Date_Unstocked, @Item_Unstocked);
RETURN @@IDENTITY
GO
CREATE PROCEDURE sp_POItemsUnstock_Update @PO_Unstock_Item_ID INT, @PO_ID INT, @Product_ID INT, @Product_Number VARCHAR(50), @Quantity DECIMAL, @Date_Unstocked DATETIME,, @Item_Unstocked BIT AS
UPDATE tblPOItemsUnstock SET PO_ID = @PO_ID, Product_ID = @Product_ID, Product_Number = @Product_Number, Quantity = @Quantity, Date_Unstocked = @Date_Unstocked,
    Item_Unstocked = @Item_Unstocked
WHERE PO_Unstock_Item_ID = @PO_Unstock_Item_ID
GO
CREATE PROCEDURE sp_POPayments_Select @PO_Payment_ID INT AS
SELECT * FROM tblPOPayments WHERE PO_Payment_ID = @PO_Payment_ID
GO
CREATE PROCEDURE sp_POPayments_Select_All AS
SELECT * FROM tblPOPayments ORDER BY PO_Payment_ID
GO
CREATE PROCEDURE sp_POPayments_Select_All_List @PO_ID INT AS
SELECT * FROM tblPOPayments WHERE PO_ID = @PO_ID ORDER BY PO_Payment_ID
GO
CREATE PROCEDURE sp_POPayments_Insert @PO_Payment_ID INT, @PO_ID INT, @DateCreated DATETIME,, @Payment_Type VARCHAR(50), @Payment_Amount MONEY, @Check_Number VARCHAR(50), @CC_Name VARCHAR(100), @CC_Street1 VARCHAR(100), @CC_Street2 VARCHAR(100), @CC_City VARCHAR(50), @CC_State VARCHAR(50), @CC_Zip VARCHAR(20), @CC_Country VARCHAR(50), @CC_Auth_ID VARCHAR(50), @CC_Number VARCHAR(50), @CC_Exp_Month VARCHAR(10), @CC_Exp_Year VARCHAR(10), @CC_CVV2 VARCHAR(10), @Notes TEXT, @Void BIT, @Transaction_Log TEXT, @Payment_Applied MONEY AS
INSERT INTO tblPOPayments (PO_ID, DateCreated, Payment_Type, Payment_Amount, Check_Number, CC_Name, CC_Street1, CC_Street2, CC_City, CC_State, CC_Zip, CC_Country,
    CC_Auth_ID, CC_Number, CC_Exp_Month, CC_Exp_Year, CC_CVV2, Notes, Void, Transaction_Log, Payment_Applied)
VALUES (@PO_ID, @DateCreated, @Payment_Type, @Payment_Amount, @Check_Number, @CC_Name, @CC_Street1, @CC_Street2, @CC_City, @CC_State, @CC_Zip,
    @CC_Country, @CC_Auth_ID, @CC_Number, @CC_Exp_Month, @CC_Exp_Year, @CC_CVV2, @Notes, @Void, @Transaction_Log, @Payment_Applied);
RETURN @@IDENTITY
GO
CREATE PROCEDURE sp_POPayments_Update @PO_Payment_ID INT, @PO_ID INT, @DateCreated DATETIME,, @Payment_Type VARCHAR(50), @Payment_Amount MONEY, @Check_Number VARCHAR(50), @CC_Name VARCHAR(100), @CC_Street1 VARCHAR(100), @CC_Street2 VARCHAR(100), @CC_City VARCHAR(50), @CC_State VARCHAR(50), @CC_Zip VARCHAR(20), @CC_Country VARCHAR(50), @CC_Auth_ID VARCHAR(50), @CC_Number VARCHAR(50), @CC_Exp_Month VARCHAR(10), @CC_Exp_Year VARCHAR(10), @CC_CVV2 VARCHAR(10), @Notes TEXT, @Void BIT, @Transaction_Log TEXT, @Payment_Applied MONEY AS
UPDATE tblPOPayments SET PO_ID = @PO_ID, DateCreated = @DateCreated, Payment_Type = @Payment_Type, Payment_Amount = @Payment_Amount, Check_Number = @Check_Number,
    CC_Name = @CC_Name, CC_Street1 = @CC_Street1, CC_Street2 = @CC_Street2, CC_City = @CC_City, CC_State = @CC_State, CC_Zip = @CC_Zip,
    CC_Country = @CC_Country, CC_Auth_ID = @CC_Auth_ID, CC_Number = @CC_Number, CC_Exp_Month = @CC_Exp_Month, CC_Exp_Year = @CC_Exp_Year,
    CC_CVV2 = @CC_CVV2, Notes = @Notes, Void = @Void, Transaction_Log = @Transaction_Log, Payment_Applied = @Payment_Applied
WHERE PO_Payment_ID = @PO_Payment_ID
GO




-- ==== Credit notes ====
CREATE TABLE CreditNote (
    CreditNote_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    CreditNote_Number VARCHAR(50) NOT NULL DEFAULT '',
    CreditNote_Date DATETIME,
    CreditNote_Notes TEXT NOT NULL DEFAULT '',
    Date_Created DATETIME,
    Date_Updated DATETIME,
    Customer_ID INT NOT NULL DEFAULT 0,
    EmployeeID INT NOT NULL DEFAULT 0,
    Status VARCHAR(20) NOT NULL DEFAULT 'Unused',
    Ship_Option FLOAT NOT NULL DEFAULT 0,
    Ship_Other VARCHAR(100) NOT NULL DEFAULT '',
    Customer_Name VARCHAR(100) NOT NULL DEFAULT '',
    Customer_Number VARCHAR(50) NOT NULL DEFAULT '',
    Customer_Email VARCHAR(100) NOT NULL DEFAULT '',
    Customer_Phone VARCHAR(50) NOT NULL DEFAULT '',
    Bill_Name VARCHAR(100) NOT NULL DEFAULT '',
    Bill_Street1 VARCHAR(100) NOT NULL DEFAULT '',
    Bill_Street2 VARCHAR(100) NOT NULL DEFAULT '',
    Bill_City VARCHAR(50) NOT NULL DEFAULT '',
    Bill_State VARCHAR(50) NOT NULL DEFAULT '',
    Bill_Zip VARCHAR(20) NOT NULL DEFAULT '',
    Bill_Country VARCHAR(50) NOT NULL DEFAULT '',
    Ship_Address_Same BIT NOT NULL DEFAULT 0,
    Ship_Name VARCHAR(100) NOT NULL DEFAULT '',
    Ship_Street1 VARCHAR(100) NOT NULL DEFAULT '',
    Ship_Street2 VARCHAR(100) NOT NULL DEFAULT '',
    Ship_City VARCHAR(50) NOT NULL DEFAULT '',
    Ship_State VARCHAR(50) NOT NULL DEFAULT '',
    Ship_Zip VARCHAR(20) NOT NULL DEFAULT '',
    Ship_Country VARCHAR(50) NOT NULL DEFAULT '',
    SubTotal MONEY NOT NULL DEFAULT 0,
    Shipping MONEY NOT NULL DEFAULT 0,
    Tax MONEY NOT NULL DEFAULT 0,
    Tax2 MONEY NOT NULL DEFAULT 0,
    BalanceDue MONEY NOT NULL DEFAULT 0,
    Total MONEY NOT NULL DEFAULT 0,
    Tax_Rate FLOAT NOT NULL DEFAULT 0,
    Tax_Rate2 FLOAT NOT NULL DEFAULT 0,
    Template VARCHAR(100) NOT NULL DEFAULT '',
    Emailed_On DATETIME,
    Printed_On DATETIME
)
GO
CREATE TABLE CreditNoteItem (
    Item_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    CreditNote_ID INT NOT NULL DEFAULT 0,
    Product_ID INT NOT NULL DEFAULT 0,
    Product_Number VARCHAR(50) NOT NULL DEFAULT '',
    Product_Name VARCHAR(100) NOT NULL DEFAULT '',
    SKU VARCHAR(50) NOT NULL DEFAULT '',
    Description TEXT NOT NULL DEFAULT '',
    Quantity DECIMAL NOT NULL DEFAULT 0,
    Price MONEY NOT NULL DEFAULT 0,
    Cost MONEY NOT NULL DEFAULT 0,
    Taxable BIT NOT NULL DEFAULT 0,
    Taxable2 BIT NOT NULL DEFAULT 0,
    Default_Pricing VARCHAR(10) NOT NULL DEFAULT ''
)
GO
CREATE VIEW vw_CreditNote_Search AS
SELECT c.*, IFNULL((SELECT SUM(p.Payment_Amount) FROM tblPayments p WHERE p.CreditNote_ID = c.CreditNote_ID AND p.Void = 0), 0) AS Payments
FROM CreditNote c
GO
CREATE VIEW vw_CreditNoteItem_Search AS
SELECT it.Item_ID, it.CreditNote_ID, c.CreditNote_Number, c.Customer_Name, it.Product_ID, it.Product_Number, it.Product_Name, it.SKU, it.Description,
    it.Quantity, it.Price, it.Price * it.Quantity AS Line_Total
FROM CreditNoteItem it LEFT JOIN CreditNote c ON c.CreditNote_ID = it.CreditNote_ID
GO
CREATE VIEW vw_Report_CreditNote AS
SELECT c.*, it.Item_ID, it.Product_ID, it.Product_Number, it.Product_Name, it.SKU, it.Description, it.Quantity, it.Price,
    it.Price * it.Quantity AS Line_Total, it.Taxable, it.Taxable2
FROM CreditNote c LEFT JOIN CreditNoteItem it ON it.CreditNote_ID = c.CreditNote_ID
GO
CREATE PROCEDURE sp_CreditNote_Select @CreditNote_ID INT AS
SELECT * FROM CreditNote WHERE CreditNote_ID = @CreditNote_ID
GO
CREATE PROCEDURE sp_CreditNote_Update @CreditNote_ID INT, @CreditNote_Number VARCHAR(50), @CreditNote_Date DATETIME, @CreditNote_Notes TEXT, @Date_Created DATETIME, @Date_Updated DATETIME, @Customer_ID INT, @EmployeeID INT, @Status VARCHAR(20), @Ship_Option FLOAT, @Ship_Other VARCHAR(100), @Customer_Name VARCHAR(100), @Customer_Number VARCHAR(50), @Customer_Email VARCHAR(100), @Customer_Phone VARCHAR(50), @Bill_Name VARCHAR(100), @Bill_Street1 VARCHAR(100), @Bill_Street2 VARCHAR(100), @Bill_City VARCHAR(50), @Bill_State VARCHAR(50), @Bill_Zip VARCHAR(20), @Bill_Country VARCHAR(50), @Ship_Address_Same BIT, @Ship_Name VARCHAR(100), @Ship_Street1 VARCHAR(100), @Ship_Street2 VARCHAR(100), @Ship_City VARCHAR(50), @Ship_State VARCHAR(50), @Ship_Zip VARCHAR(20), @Ship_Country VARCHAR(50), @SubTotal MONEY, @Shipping MONEY, @Tax MONEY, @Tax2 MONEY, @BalanceDue MONEY, @Total MONEY, @Tax_Rate FLOAT, @Tax_Rate2 FLOAT, @Template VARCHAR(100), @Emailed_On DATETIME, @Printed_On DATETIME AS
UPDATE CreditNote SET CreditNote_Number = @CreditNote_Number, CreditNote_Date = @CreditNote_Date, CreditNote_Notes = @CreditNote_Notes,
    Date_Created = @Date_Created, Date_Updated = @Date_Updated, Customer_ID = @Customer_ID, EmployeeID = @EmployeeID, Status = @Status,
    Ship_Option = @Ship_Option, Ship_Other = @Ship_Other, Customer_Name = @Customer_Name, Customer_Number = @Customer_Number,
    Customer_Email = @Customer_Email, Customer_Phone = @Customer_Phone, Bill_Name = @Bill_Name, Bill_Street1 = @Bill_Street1,
    Bill_Street2 = @Bill_Street2, Bill_City = @Bill_City, Bill_State = @Bill_State, Bill_Zip = @Bill_Zip, Bill_Country = @Bill_Country,
    Ship_Address_Same = @Ship_Address_Same, Ship_Name = @Ship_Name, Ship_Street1 = @Ship_Street1, Ship_Street2 = @Ship_Street2,
    Ship_City = @Ship_City, Ship_State = @Ship_State, Ship_Zip = @Ship_Zip, Ship_Country = @Ship_Country, SubTotal = @SubTotal,
    Shipping = @Shipping, Tax = @Tax, Tax2 = @Tax2, BalanceDue = @BalanceDue, Total = @Total, Tax_Rate = @Tax_Rate, Tax_Rate2 = @Tax_Rate2,
    Template = @Template, Emailed_On = @Emailed_On, Printed_On = @Printed_On
WHERE CreditNote_ID = @CreditNote_ID
GO
CREATE PROCEDURE sp_CreditNote_Delete @CreditNote_ID INT AS
DELETE FROM CreditNoteItem WHERE CreditNote_ID = @CreditNote_ID;
DELETE FROM CreditNote WHERE CreditNote_ID = @CreditNote_ID
GO
CREATE PROCEDURE sp_CreditNote_Number_Check @CreditNote_ID INT, @CreditNote_Number VARCHAR(50) AS
SELECT COUNT(*) AS Column_1 FROM CreditNote WHERE CreditNote_Number = @CreditNote_Number AND CreditNote_ID <> @CreditNote_ID
GO
CREATE PROCEDURE sp_CreditNote_Select_Drop_By_Status @Status VARCHAR(20), @Customer_ID INT AS
SELECT CreditNote_ID, CreditNote_Number, BalanceDue FROM CreditNote WHERE Status = @Status AND Customer_ID = @Customer_ID ORDER BY CreditNote_Number
GO
CREATE PROCEDURE sp_CreditNote_Payments_Select_All_List @CreditNote_ID INT AS
SELECT p.Payment_ID, p.DateCreated AS Payment_Date, p.Payment_Amount, IFNULL(i.Invoice_Number, p.Payment_Type) AS Payment_Where, p.Notes
FROM tblPayments p LEFT JOIN tblInvoices i ON i.Invoice_ID = p.Invoice_ID WHERE p.CreditNote_ID = @CreditNote_ID ORDER BY p.DateCreated, p.Payment_ID
GO
CREATE PROCEDURE sp_CreditNote_CreditNoteItem_Totals @CreditNote_ID INT AS
SELECT IFNULL((SELECT SUM(Price * Quantity) FROM CreditNoteItem WHERE CreditNote_ID = @CreditNote_ID), 0) AS ItemsTotal,
    IFNULL((SELECT SUM(Price * Quantity) FROM CreditNoteItem WHERE CreditNote_ID = @CreditNote_ID AND Taxable = 1), 0) AS ItemsTotalTax1,
    IFNULL((SELECT SUM(Price * Quantity) FROM CreditNoteItem WHERE CreditNote_ID = @CreditNote_ID AND Taxable2 = 1), 0) AS ItemsTotalTax2,
    IFNULL((SELECT SUM(Payment_Amount) FROM tblPayments WHERE CreditNote_ID = @CreditNote_ID AND Void = 0), 0) AS PaymentTotal
GO
CREATE PROCEDURE sp_CreditNoteItem_Select @Item_ID INT AS
SELECT * FROM CreditNoteItem WHERE Item_ID = @Item_ID
GO
CREATE PROCEDURE sp_CreditNoteItem_Select_List_By_CreditNote_ID @CreditNote_ID INT AS
SELECT Item_ID, Product_ID, Product_Number, Product_Name, SKU, Description, Quantity, Price, Price * Quantity AS Total, Taxable, Taxable2
FROM CreditNoteItem WHERE CreditNote_ID = @CreditNote_ID ORDER BY Item_ID
GO
CREATE PROCEDURE sp_CreditNoteItem_Insert @Item_ID INT, @CreditNote_ID INT, @Product_ID INT, @Product_Number VARCHAR(50), @Product_Name VARCHAR(100), @SKU VARCHAR(50), @Description TEXT, @Quantity DECIMAL, @Price MONEY, @Cost MONEY, @Taxable BIT, @Taxable2 BIT, @Default_Pricing VARCHAR(10) AS
INSERT INTO CreditNoteItem (CreditNote_ID, Product_ID, Product_Number, Product_Name, SKU, Description, Quantity, Price, Cost, Taxable, Taxable2, Default_Pricing)
VALUES (@CreditNote_ID, @Product_ID, @Product_Number, @Product_Name, @SKU, @Description, @Quantity, @Price, @Cost, @Taxable, @Taxable2, @Default_Pricing);
RETURN @@IDENTITY
GO
CREATE PROCEDURE sp_CreditNoteItem_Update @Item_ID INT, @CreditNote_ID INT, @Product_ID INT, @Product_Number VARCHAR(50), @Product_Name VARCHAR(100), @SKU VARCHAR(50), @Description TEXT, @Quantity DECIMAL, @Price MONEY, @Cost MONEY, @Taxable BIT, @Taxable2 BIT, @Default_Pricing VARCHAR(10) AS
UPDATE CreditNoteItem SET CreditNote_ID = @CreditNote_ID, Product_ID = @Product_ID, Product_Number = @Product_Number, Product_Name = @Product_Name,
    SKU = @SKU, Description = @Description, Quantity = @Quantity, Price = @Price, Cost = @Cost, Taxable = @Taxable, Taxable2 = @Taxable2,
    Default_Pricing = @Default_Pricing
WHERE Item_ID = @Item_ID
GO
CREATE PROCEDURE sp_CreditNoteItem_Delete @Item_ID INT AS
DELETE FROM CreditNoteItem WHERE Item_ID = @Item_ID
GO




-- ==== Reports ====
CREATE PROCEDURE sp_Reports_Customers_All AS
SELECT Customer_ID, Customer_Number, Customer_Name, Bill_Name, Bill_Street1, Bill_Street2, Bill_City, Bill_State, Bill_Zip, Bill_Country,
    Contact_Name, Contact_Phone1, Contact_Email
FROM tblCustomers ORDER BY Customer_Name, Customer_ID
GO
CREATE PROCEDURE sp_Reports_Customers_Balance AS
SELECT * FROM vw_Customers_30_60_90 WHERE Cust_Balance <> 0 ORDER BY Customer_Name
GO
CREATE PROCEDURE sp_Report_Products_List AS
SELECT p.Product_ID, p.Product_Number, p.Product_Name, p.SKU, IFNULL(c.Category_Name, '') AS Category_Name, p.Status, p.Stock, p.Low_Limit,
    p.Price, p.Cost, p.Bin_Location
FROM tblProducts p LEFT JOIN tblProductCategories c ON c.Category_ID = p.Category_ID ORDER BY p.Product_Number
GO
-- The three product sales reports drop their first row (csProductSales and its twins): it is the totals row.
CREATE PROCEDURE sp_Reports_Product_Sales @FromDate DATETIME, @ToDate DATETIME AS
WITH s AS (SELECT ii.Product_Number, ii.Product_Name, ii.Quantity, ii.Quantity * ii.Price AS Sales, ii.Quantity * ii.Cost AS Cost
    FROM tblInvoiceItems ii INNER JOIN tblInvoices i ON i.Invoice_ID = ii.Invoice_ID
    WHERE i.Status <> 'Void' AND i.Invoice_Date BETWEEN @FromDate AND @ToDate)
SELECT Product_Number, Product_Name, Quantity, Sales, Cost, Profit FROM (
    SELECT 1 AS Row_Order, Product_Number, Product_Name, SUM(Quantity) AS Quantity, SUM(Sales) AS Sales, SUM(Cost) AS Cost,
        SUM(Sales - Cost) AS Profit FROM s GROUP BY Product_Number, Product_Name
    UNION ALL
    SELECT 0, '', 'Total', IFNULL(SUM(Quantity), 0), IFNULL(SUM(Sales), 0), IFNULL(SUM(Cost), 0), IFNULL(SUM(Sales - Cost), 0) FROM s)
ORDER BY Row_Order, Product_Number, Product_Name
GO
CREATE PROCEDURE sp_Reports_Product_Sales_Alt @FromDate DATETIME, @ToDate DATETIME AS
WITH s AS (SELECT ii.Product_Number, ii.Product_Name, i.Invoice_Date, i.Invoice_Number, i.Customer_Name, ii.Quantity, ii.Price,
        ii.Quantity * ii.Price AS Sales
    FROM tblInvoiceItems ii INNER JOIN tblInvoices i ON i.Invoice_ID = ii.Invoice_ID
    WHERE i.Status <> 'Void' AND i.Invoice_Date BETWEEN @FromDate AND @ToDate)
SELECT Product_Number, Product_Name, Invoice_Date, Invoice_Number, Customer_Name, Quantity, Price, Sales FROM (
    SELECT 1 AS Row_Order, Product_Number, Product_Name, Invoice_Date, Invoice_Number, Customer_Name, Quantity, Price, Sales FROM s
    UNION ALL
    SELECT 0, '', 'Total', NULL, '', '', IFNULL(SUM(Quantity), 0), NULL, IFNULL(SUM(Sales), 0) FROM s)
ORDER BY Row_Order, Product_Number, Product_Name, Invoice_Date, Invoice_Number
GO
CREATE PROCEDURE sp_Reports_Product_Sales_By_Customer @FromDate DATETIME, @ToDate DATETIME AS
WITH s AS (SELECT i.Customer_Number, i.Customer_Name, ii.Product_Number, ii.Product_Name, ii.Quantity, ii.Quantity * ii.Price AS Sales
    FROM tblInvoiceItems ii INNER JOIN tblInvoices i ON i.Invoice_ID = ii.Invoice_ID
    WHERE i.Status <> 'Void' AND i.Invoice_Date BETWEEN @FromDate AND @ToDate)
SELECT Customer_Number, Customer_Name, Product_Number, Product_Name, Quantity, Sales FROM (
    SELECT 1 AS Row_Order, Customer_Number, Customer_Name, Product_Number, Product_Name, SUM(Quantity) AS Quantity, SUM(Sales) AS Sales FROM s
    GROUP BY Customer_Number, Customer_Name, Product_Number, Product_Name
    UNION ALL
    SELECT 0, '', 'Total', '', '', IFNULL(SUM(Quantity), 0), IFNULL(SUM(Sales), 0) FROM s)
ORDER BY Row_Order, Customer_Name, Customer_Number, Product_Number, Product_Name
GO
CREATE PROCEDURE sp_Reports_Payments_Received @FromDate DATETIME, @ToDate DATETIME AS
SELECT p.Payment_ID, p.DateCreated AS Payment_Date, IFNULL(i.Invoice_Number, '') AS Invoice_Number, IFNULL(c.Customer_Name, '') AS Customer_Name,
    p.Payment_Type, p.Check_Number, p.Payment_Amount
FROM tblPayments p LEFT JOIN tblInvoices i ON i.Invoice_ID = p.Invoice_ID LEFT JOIN tblCustomers c ON c.Customer_ID = p.Customer_ID
WHERE p.Void = 0 AND p.DateCreated BETWEEN @FromDate AND @ToDate ORDER BY p.DateCreated, p.Payment_ID
GO
CREATE VIEW vw_Reports_Invoice_Details AS
SELECT Invoice_ID, Invoice_Number, Invoice_Date, Pay_By, Customer_Number, Customer_Name, Status, SubTotal, Shipping, Tax, Tax2, Total,
    Total - BalanceDue AS Payments, BalanceDue
FROM tblInvoices WHERE Status <> 'Void'
GO
CREATE PROCEDURE sp_Reports_Invoice_Details @FromDate DATETIME, @ToDate DATETIME AS
SELECT * FROM vw_Reports_Invoice_Details WHERE Invoice_Date BETWEEN @FromDate AND @ToDate ORDER BY Invoice_Date, Invoice_Number
GO
CREATE PROCEDURE sp_Reports_Invoice_Profit @FromDate DATETIME, @ToDate DATETIME AS
SELECT i.Invoice_ID, i.Invoice_Number, i.Invoice_Date, i.Customer_Number, i.Customer_Name, i.Status,
    IFNULL(SUM(ii.Quantity * ii.Price), 0) AS Sales, IFNULL(SUM(ii.Quantity * ii.Cost), 0) AS Cost,
    IFNULL(SUM(ii.Quantity * (ii.Price - ii.Cost)), 0) AS Profit
FROM tblInvoices i LEFT JOIN tblInvoiceItems ii ON ii.Invoice_ID = i.Invoice_ID
WHERE i.Status <> 'Void' AND i.Invoice_Date BETWEEN @FromDate AND @ToDate
GROUP BY i.Invoice_ID, i.Invoice_Number, i.Invoice_Date, i.Customer_Number, i.Customer_Name, i.Status ORDER BY i.Invoice_Date, i.Invoice_Number
GO
CREATE VIEW vw_Report_CreditNotes AS
SELECT CreditNote_ID, CreditNote_Number, CreditNote_Date, Customer_Number, Customer_Name, Status, SubTotal, Shipping, Tax, Tax2, Total, Payments,
    BalanceDue
FROM vw_CreditNote_Search
GO




-- ==== Employees ====
CREATE TABLE tblEmployees (
    EmployeeId INTEGER PRIMARY KEY AUTOINCREMENT,
    PayTypeID INT NOT NULL DEFAULT 0,
    Supervisor VARCHAR(50) NOT NULL DEFAULT '',
    SearchKey VARCHAR(50) NOT NULL DEFAULT '',
    Firstname VARCHAR(50) NOT NULL DEFAULT '',
    Middlename VARCHAR(50) NOT NULL DEFAULT '',
    Lastname VARCHAR(50) NOT NULL DEFAULT '',
    JrSr VARCHAR(10) NOT NULL DEFAULT '',
    Addr1 VARCHAR(100) NOT NULL DEFAULT '',
    Addr2 VARCHAR(100) NOT NULL DEFAULT '',
    City VARCHAR(50) NOT NULL DEFAULT '',
    State VARCHAR(50) NOT NULL DEFAULT '',
    country VARCHAR(50) NOT NULL DEFAULT '',
    Zip VARCHAR(20) NOT NULL DEFAULT '',
    SSNNo VARCHAR(20) NOT NULL DEFAULT '',
    HomePhone VARCHAR(30) NOT NULL DEFAULT '',
    FaxPhone VARCHAR(30) NOT NULL DEFAULT '',
    EmailAddr VARCHAR(100) NOT NULL DEFAULT '',
    SexMale BIT NOT NULL DEFAULT 0,
    BirthDate DATETIME,
    HireDate DATETIME,
    TerminationDate DATETIME,
    LastReview DATETIME,
    NextReview DATETIME,
    EmergNotify VARCHAR(100) NOT NULL DEFAULT '',
    Pay MONEY NOT NULL DEFAULT 0,
    CurrentStatus VARCHAR(50) NOT NULL DEFAULT '',
    Comments TEXT NOT NULL DEFAULT '',
    Active BIT NOT NULL DEFAULT 0,
    UserID VARCHAR(50) NOT NULL DEFAULT '',
    CommissionRate DECIMAL(10,4) NOT NULL DEFAULT 0,
    SalesLicense VARCHAR(50) NOT NULL DEFAULT '',
    SecLevel VARCHAR(20) NOT NULL DEFAULT '',
    EmpUserName VARCHAR(50) NOT NULL DEFAULT '',
    EmpPassword VARCHAR(50) NOT NULL DEFAULT '',
    Title VARCHAR(50) NOT NULL DEFAULT ''
)
GO
CREATE PROCEDURE sp_Employees_Select @EmployeeId INT AS
SELECT EmployeeId, PayTypeID, Supervisor, SearchKey, Firstname, Middlename, Lastname, JrSr, Addr1,
    Addr2, City, State, country, Zip, SSNNo, HomePhone, FaxPhone,
    EmailAddr, SexMale, BirthDate, HireDate, TerminationDate, LastReview, NextReview, EmergNotify,
    Pay, CurrentStatus, Comments, Active, UserID, CommissionRate, SalesLicense, SecLevel,
    EmpUserName, EmpPassword, Title
FROM tblEmployees WHERE EmployeeId = @EmployeeId
GO
CREATE PROCEDURE sp_Employees_Select_All AS
SELECT EmployeeId, Firstname AS [First Name], Lastname AS [Last Name], Title, HomePhone AS Phone, EmailAddr AS Email
FROM tblEmployees ORDER BY Lastname, Firstname
GO
CREATE PROCEDURE sp_Employees_Select_Drop AS
SELECT EmployeeId, Firstname || ' ' || Lastname AS Employee FROM tblEmployees WHERE Active = 1 ORDER BY Lastname, Firstname
GO
CREATE PROCEDURE sp_Employees_Insert @EmployeeId INT, @PayTypeID INT, @Supervisor VARCHAR(50), @SearchKey VARCHAR(50), @Firstname VARCHAR(50), @Middlename VARCHAR(50), @Lastname VARCHAR(50), @JrSr VARCHAR(10), @Addr1 VARCHAR(100), @Addr2 VARCHAR(100), @City VARCHAR(50), @State VARCHAR(50), @country VARCHAR(50), @Zip VARCHAR(20), @SSNNo VARCHAR(20), @HomePhone VARCHAR(30), @FaxPhone VARCHAR(30), @EmailAddr VARCHAR(100), @SexMale BIT, @BirthDate DATETIME, @HireDate DATETIME, @TerminationDate DATETIME, @LastReview DATETIME, @NextReview DATETIME, @EmergNotify VARCHAR(100), @Pay MONEY, @CurrentStatus VARCHAR(50), @Comments TEXT, @Active BIT, @UserID VARCHAR(50), @CommissionRate DECIMAL(10,4), @SalesLicense VARCHAR(50), @SecLevel VARCHAR(20), @EmpUserName VARCHAR(50), @EmpPassword VARCHAR(50), @Title VARCHAR(50) AS
INSERT INTO tblEmployees (PayTypeID, Supervisor, SearchKey, Firstname, Middlename, Lastname, JrSr, Addr1,
    Addr2, City, State, country, Zip, SSNNo, HomePhone, FaxPhone,
    EmailAddr, SexMale, BirthDate, HireDate, TerminationDate, LastReview, NextReview, EmergNotify,
    Pay, CurrentStatus, Comments, Active, UserID, CommissionRate, SalesLicense, SecLevel,
    EmpUserName, EmpPassword, Title)
VALUES (@PayTypeID, @Supervisor, @SearchKey, @Firstname, @Middlename, @Lastname, @JrSr, @Addr1,
    @Addr2, @City, @State, @country, @Zip, @SSNNo, @HomePhone, @FaxPhone,
    @EmailAddr, @SexMale, @BirthDate, @HireDate, @TerminationDate, @LastReview, @NextReview, @EmergNotify,
    @Pay, @CurrentStatus, @Comments, @Active, @UserID, @CommissionRate, @SalesLicense, @SecLevel,
    @EmpUserName, @EmpPassword, @Title);
RETURN @@IDENTITY
GO
CREATE PROCEDURE sp_Employees_Update @EmployeeId INT, @PayTypeID INT, @Supervisor VARCHAR(50), @SearchKey VARCHAR(50), @Firstname VARCHAR(50), @Middlename VARCHAR(50), @Lastname VARCHAR(50), @JrSr VARCHAR(10), @Addr1 VARCHAR(100), @Addr2 VARCHAR(100), @City VARCHAR(50), @State VARCHAR(50), @country VARCHAR(50), @Zip VARCHAR(20), @SSNNo VARCHAR(20), @HomePhone VARCHAR(30), @FaxPhone VARCHAR(30), @EmailAddr VARCHAR(100), @SexMale BIT, @BirthDate DATETIME, @HireDate DATETIME, @TerminationDate DATETIME, @LastReview DATETIME, @NextReview DATETIME, @EmergNotify VARCHAR(100), @Pay MONEY, @CurrentStatus VARCHAR(50), @Comments TEXT, @Active BIT, @UserID VARCHAR(50), @CommissionRate DECIMAL(10,4), @SalesLicense VARCHAR(50), @SecLevel VARCHAR(20), @EmpUserName VARCHAR(50), @EmpPassword VARCHAR(50), @Title VARCHAR(50) AS
UPDATE tblEmployees SET PayTypeID = @PayTypeID, Supervisor = @Supervisor, SearchKey = @SearchKey, Firstname = @Firstname, Middlename = @Middlename,
    Lastname = @Lastname, JrSr = @JrSr, Addr1 = @Addr1, Addr2 = @Addr2, City = @City,
    State = @State, country = @country, Zip = @Zip, SSNNo = @SSNNo, HomePhone = @HomePhone,
    FaxPhone = @FaxPhone, EmailAddr = @EmailAddr, SexMale = @SexMale, BirthDate = @BirthDate, HireDate = @HireDate,
    TerminationDate = @TerminationDate, LastReview = @LastReview, NextReview = @NextReview, EmergNotify = @EmergNotify, Pay = @Pay,
    CurrentStatus = @CurrentStatus, Comments = @Comments, Active = @Active, UserID = @UserID, CommissionRate = @CommissionRate,
    SalesLicense = @SalesLicense, SecLevel = @SecLevel, EmpUserName = @EmpUserName, EmpPassword = @EmpPassword, Title = @Title
WHERE EmployeeId = @EmployeeId
GO
CREATE PROCEDURE sp_Employees_Delete @EmployeeId INT AS
DELETE FROM tblEmployees WHERE EmployeeId = @EmployeeId
GO


