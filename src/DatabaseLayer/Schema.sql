-- Schéma databáze: soubory SQL souborového systému, produkty a úrovně. Všechna ID jsou text.
CREATE TABLE SQLFile (ID TEXT PRIMARY KEY, OwnerID TEXT NOT NULL, FileName TEXT NOT NULL, LanguageID TEXT, Content BLOB);
CREATE TABLE Product (ID TEXT PRIMARY KEY, IDPicture TEXT, IDThumbnail TEXT);
CREATE TABLE Level (ID TEXT PRIMARY KEY, IDPicture TEXT, IDThumbnail TEXT);
