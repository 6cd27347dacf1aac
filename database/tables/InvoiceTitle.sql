CREATE TABLE IF NOT EXISTS InvoiceTitle (
    SrNo INT NOT NULL,
    InvoiceName VARCHAR(100),
    Title VARCHAR(200),
    Type INT NOT NULL,
    PRIMARY KEY (Type, SrNo)
);
