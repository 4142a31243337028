-- Schema of the invoicing database (PCInvXE.vdb4): tables, views, stored procedures and the rows the code needs.
-- Batches are separated by lines holding only GO. Each area keeps its objects under its own heading.


-- ==== Core (issue 3) ====




-- ==== Settings (issue 5) ====




-- ==== Customers (issue 6) ====




-- ==== Products and vendors (issue 7) ====




-- ==== Invoices (issue 8) ====




-- ==== Recurring invoices (issue 9) ====




-- ==== Quotes and templates (issue 10) ====




-- ==== Purchase orders (issue 11) ====




-- ==== Credit notes (issue 12) ====




-- ==== Reports (issue 13) ====




-- ==== Employees (issue 14) ====


