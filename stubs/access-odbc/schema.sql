-- Stand-in for the Access databases the program opens through the ODBC driver named
-- "Microsoft Access Driver (*.mdb)": the tables its SQL uses, in PostgreSQL.
SET client_min_messages = warning;
DROP TABLE IF EXISTS simboli, COMPONENTI, B00E, B00I, KLM, KLM2, M1E, M1I;
-- The user symbol definitions (CustomDB, CUSTOMDATA.mdb); SELECT * reads the columns in this order.
CREATE TABLE simboli (codice VARCHAR(50), nome VARCHAR(255), descrizione VARCHAR(255), pathrel VARCHAR(255),
  PRIMARY KEY (nome, pathrel));
-- The articles of a component set (the part list) and their language tables B00<language>.
CREATE TABLE COMPONENTI (COD_COMP VARCHAR(50), ID_ART INTEGER);
CREATE TABLE B00E (ID_ART INTEGER PRIMARY KEY, COD_ART VARCHAR(50), DESCRI VARCHAR(255));
CREATE TABLE B00I (ID_ART INTEGER PRIMARY KEY, COD_ART VARCHAR(50), DESCRI VARCHAR(255));
-- The values of the configurable parameters (SelValore).
CREATE TABLE KLM (ID_SERIE INTEGER, ID_ATTR INTEGER, ID_VALORE INTEGER);
CREATE TABLE KLM2 (ID_SERIE INTEGER, ID_ATTR INTEGER, ID_VALORE INTEGER, ID_ATTR_LINK INTEGER, ID_VALORE_LINK INTEGER);
CREATE TABLE M1E (ID_ATTR INTEGER, ID_VALORE INTEGER, CODICE VARCHAR(50), SUB_CODICE VARCHAR(50), DESCRIZIONE VARCHAR(255));
CREATE TABLE M1I (ID_ATTR INTEGER, ID_VALORE INTEGER, CODICE VARCHAR(50), SUB_CODICE VARCHAR(50), DESCRIZIONE VARCHAR(255));

INSERT INTO B00E VALUES (1, 'VD-32', 'Directional valve 3/2, G 1/4'), (3, 'CY-40', 'Double-acting cylinder, bore 40');
INSERT INTO B00I VALUES (1, 'VD-32', 'Valvola 3/2, G 1/4'), (3, 'CY-40', 'Cilindro a doppio effetto, alesaggio 40');
INSERT INTO COMPONENTI VALUES ('KIT-VC', 1), ('KIT-VC', 3);
