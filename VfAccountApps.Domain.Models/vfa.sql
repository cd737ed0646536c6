-- The MariaDB schema of the vfa model (vfa.ssdl).
CREATE TABLE IF NOT EXISTS sap_info (
  sap_info_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  account_sap INT NOT NULL,
  sap_description VARCHAR(255) NOT NULL
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS budget_info (
  budget_info_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  sap_info_id INT NOT NULL,
  date DATETIME NOT NULL,
  unit VARCHAR(20) NOT NULL,
  reference_no VARCHAR(50) NOT NULL,
  section VARCHAR(20) NOT NULL,
  description VARCHAR(255) NOT NULL,
  expense_amount INT NOT NULL,
  budgeted_amount INT NOT NULL,
  remark VARCHAR(255) NULL,
  entry_date DATETIME NOT NULL,
  FOREIGN KEY (sap_info_id) REFERENCES sap_info (sap_info_id)
) ENGINE=InnoDB;
