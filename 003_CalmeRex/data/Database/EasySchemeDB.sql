-- The product catalogue that DBCalrevanSQLite reads: the build makes EasySchemeDB.db from this.
-- Each language has its own copy of the tables (_EN, _IT); symbols are paths under Symbols\.
CREATE TABLE Structure_EN (FamilyID INTEGER, IndustrialCode TEXT, Description TEXT, Configurable INTEGER);
CREATE TABLE Articles_EN (ID INTEGER PRIMARY KEY, CompanyID TEXT, ProductCode TEXT, DescriptionShort TEXT, DescriptionLong TEXT,
  PneumaticSymbol1 TEXT, PneumaticSymbolPath1 TEXT, PneumaticSymbolFile1 TEXT,
  PneumaticSymbol2 TEXT, PneumaticSymbolPath2 TEXT, PneumaticSymbolFile2 TEXT, FamilyID INTEGER);
CREATE TABLE Series_EN (SeriesID TEXT, ProductCode TEXT, DescriptionLong TEXT, IndustrialCode TEXT, FamilyID TEXT,
  PneumaticSymbol1 TEXT, PneumaticSymbolFile1 TEXT);
CREATE TABLE Configurables_EN (ID INTEGER PRIMARY KEY, SeriesID TEXT, ProductCode TEXT, DescriptionLong TEXT, IndustrialCode TEXT,
  ConfigurableType TEXT, ConfigurableExecution TEXT, ConfigurableVersion TEXT, PneumaticSymbol1 TEXT, PneumaticSymbolFile1 TEXT);
CREATE TABLE Composites_EN (ID INTEGER PRIMARY KEY, ProductCode TEXT, Description TEXT,
  PneumaticSymbol1 TEXT, PneumaticSymbolPath1 TEXT, PneumaticSymbolFile1 TEXT);
CREATE TABLE Article_Structure (ProductCode TEXT, IndustrialCode TEXT);

INSERT INTO Structure_EN VALUES (1, '010000000000000000', 'Valves', 0), (2, '010100000000000000', 'Directional valves', 0),
  (3, '020000000000000000', 'Cylinders', 1), (4, '030000000000000000', 'Signalling', 0);
INSERT INTO Articles_EN VALUES
  (1, 'ACME', 'VD-32', 'Valve 3/2', 'Directional valve 3/2, G 1/4', 'Generic\Valve.mdsmb', 'Generic', 'Valve.mdsmb', '', '', '', 2),
  (2, 'ACME', 'VD-52', 'Valve 5/2', 'Directional valve 5/2, G 1/4', 'Generic\Valve.mdsmb', 'Generic', 'Valve.mdsmb', '', '', '', 2),
  (3, 'ACME', 'CY-40', 'Cylinder 40', 'Double-acting cylinder, bore 40', 'Generic\Cylinder.mdsmb', 'Generic', 'Cylinder.mdsmb', '', '', '', 3),
  (4, 'ACME', 'LP-24', 'Lamp 24 V', 'Signal lamp 24 V', 'Generic\Lamp.mdsmb', 'Generic', 'Lamp.mdsmb', '', '', '', 4);
INSERT INTO Article_Structure VALUES ('VD-32', '010100000000000000'), ('VD-52', '010100000000000000'), ('CY-40', '020000000000000000'), ('LP-24', '030000000000000000');
INSERT INTO Series_EN VALUES ('CY', 'CY', 'Cylinder series CY', '020000000000000000', '0003', 'Generic\Cylinder.mdsmb', 'Cylinder.mdsmb');
INSERT INTO Configurables_EN VALUES (1, 'CY', 'CY', 'Configurable cylinder CY', '020000000000000000', 'DA', 'STD', 'V1', 'Generic\Cylinder.mdsmb', 'Cylinder.mdsmb');
INSERT INTO Composites_EN VALUES (1, 'KIT-VC', 'Valve and cylinder kit', 'Generic\Valve.mdsmb', 'Generic', 'Valve.mdsmb');

CREATE TABLE Structure_IT AS SELECT * FROM Structure_EN;
CREATE TABLE Articles_IT AS SELECT * FROM Articles_EN;
CREATE TABLE Series_IT AS SELECT * FROM Series_EN;
CREATE TABLE Configurables_IT AS SELECT * FROM Configurables_EN;
CREATE TABLE Composites_IT AS SELECT * FROM Composites_EN;
