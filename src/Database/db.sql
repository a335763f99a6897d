-- The archive database: the tables and columns the program reads, and the reference rows it needs.
-- Dates are text dd/mm/yyyy; forces are whole newtons, times seconds.
CREATE TABLE TBL_Installatore (ID INTEGER PRIMARY KEY, RagioneSociale TEXT, Indirizzo TEXT, PI TEXT, TelFax TEXT, logo TEXT);
CREATE TABLE TBL_Cliente (ID INTEGER PRIMARY KEY, IDInstallatore INTEGER, RagioneSociale TEXT, Indirizzo TEXT, PI TEXT, TelFax TEXT);
CREATE TABLE TBL_TipoCancello (ID INTEGER PRIMARY KEY, TipoCancello TEXT, Norma TEXT, Immagine TEXT, Report TEXT);
CREATE TABLE TBL_Cancello (ID INTEGER PRIMARY KEY, IDCliente INTEGER, IDTipoCancello INTEGER, Riferimento TEXT,
  Indirizzo TEXT, Ubicazione TEXT, DataInstallazione TEXT, Fabbricante TEXT, MarcaModello TEXT, Dimensioni TEXT,
  Peso TEXT, Motore TEXT, Quadro TEXT, Power TEXT, Bordo TEXT, Sicurezza TEXT, Temp TEXT, Nota TEXT, NoteTester TEXT,
  Rapporto TEXT, DataRapporto TEXT, Eseguito TEXT, Approvato TEXT);
CREATE TABLE TBL_Posizioni (ID INTEGER PRIMARY KEY, IDTipoCancello INTEGER, Posizione TEXT, Descrizione TEXT,
  FdMax1 INTEGER, FdMax2 INTEGER, FsMax INTEGER, FEnd INTEGER, Td REAL, Tt REAL);
CREATE TABLE TBL_Prove (ID INTEGER PRIMARY KEY, IDCancello INTEGER, IDPosizione INTEGER, Riferimento TEXT, NomeFile TEXT, Nota TEXT);
CREATE TABLE TBL_Configurazione (ID INTEGER PRIMARY KEY, NumeroDiSerie TEXT, Data TEXT, Modello TEXT, Costruttore TEXT,
  a1 INTEGER, a2 INTEGER, Cancello TEXT, Cliente TEXT, Installatore TEXT);

INSERT INTO TBL_TipoCancello VALUES (1, 'Cancello scorrevole', 'EN 12453 - EN 12445', 'scorrevole.bmp', '');
INSERT INTO TBL_TipoCancello VALUES (2, 'Cancello a battente', 'EN 12453 - EN 12445', 'battente.bmp', '');
INSERT INTO TBL_TipoCancello VALUES (3, 'Porta su vie di fuga', 'EN 1125', 'antipanico.bmp', '');

INSERT INTO TBL_Posizioni VALUES (1, 1, 'A-Chiusura', 'Bordo primario in chiusura, a 50 mm dalla battuta', 400, 260, 150, 25, 0.75, 5.0);
INSERT INTO TBL_Posizioni VALUES (2, 1, 'B-Apertura', 'Bordo secondario in apertura', 400, 260, 150, 25, 0.75, 5.0);
INSERT INTO TBL_Posizioni VALUES (3, 2, 'A-Chiusura', 'Bordo primario in chiusura, a 50 mm dalla battuta', 400, 260, 150, 25, 0.75, 5.0);
INSERT INTO TBL_Posizioni VALUES (4, 2, 'C-Cerniere', 'Zona delle cerniere', 400, 260, 150, 25, 0.75, 5.0);
INSERT INTO TBL_Posizioni VALUES (5, 3, 'A-Anta', 'Anta in apertura', 220, 220, 80, 80, 0.75, 5.0);

INSERT INTO TBL_Configurazione VALUES (1, '0001', '01/01/2026', 'Pinch-1', '', 10000, 0, '', '', '');
