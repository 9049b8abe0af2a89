-- A new database taken back to version 725: what the steps 728 to 743 add is taken out again (a relation before its
-- column), the tables and columns those steps read or drop are put back, and an owner's pet has a study with a diagnosis.
ALTER TABLE ListaTiposComprobantes DROP COLUMN DigitosPresentacionNumero
ALTER TABLE ListaTiposComprobantes DROP COLUMN DigitosPresentacionSerie
DROP TABLE ClientesOSPagos
ALTER TABLE ProductosServicios DROP COLUMN EsEstudioComplementario
ALTER TABLE ProductosServicios DROP COLUMN EsEstudioPorImagen
ALTER TABLE MascotasEC DROP CONSTRAINT Diagnosticos_MascotasEC
ALTER TABLE MascotasEC DROP COLUMN IDDiagnostico
ALTER TABLE MascotasEC ADD COLUMN Diagnostico TEXT(255)
ALTER TABLE MascotasEI DROP CONSTRAINT Diagnosticos_MascotasEI
ALTER TABLE MascotasEI DROP COLUMN IDDiagnostico
ALTER TABLE MascotasEI ADD COLUMN Diagnostico TEXT(255)
ALTER TABLE MascotasEC DROP CONSTRAINT Productos_MascotasEC
ALTER TABLE MascotasEC ADD CONSTRAINT ProductosServicios_MascotasEC FOREIGN KEY (IDEstudio_ProductosServicios) REFERENCES ProductosServicios (IDProducto)
ALTER TABLE MascotasEI DROP CONSTRAINT Productos_MascotasEI
ALTER TABLE MascotasEI ADD CONSTRAINT ProductosServicios_MascotasEI FOREIGN KEY (IDEstudio_ProductosServicios) REFERENCES ProductosServicios (IDProducto)
ALTER TABLE Diagnosticos DROP CONSTRAINT Tratamientos_Diagnosticos
ALTER TABLE Diagnosticos DROP COLUMN IDTratamiento
DROP TABLE EstudiosCDetalle
CREATE TABLE X_Diagnosticos_Tratamientos (ID COUNTER, IDDiagnostico LONG, IDTratamiento LONG)
ALTER TABLE X_Diagnosticos_Tratamientos ADD CONSTRAINT FK_Diagnosticos_X_Diagnosticos_Tratamientos FOREIGN KEY (IDDiagnostico) REFERENCES Diagnosticos (ID)
ALTER TABLE X_Diagnosticos_Tratamientos ADD CONSTRAINT FK_Tratamientos_X_Diagnosticos_Tratamientos FOREIGN KEY (IDTratamiento) REFERENCES Tratamientos (ID)
INSERT INTO Clientes (Nombre) VALUES ('Marta')
INSERT INTO Mascotas (IDCliente, Nombre) VALUES (1, 'Luna')
INSERT INTO MascotasClinica (IDMascota, IDUsuario, Fecha) VALUES (1, 1, #2014-03-01#)
INSERT INTO ProductosServicios (IDProducto, TiempoPromedio) VALUES (1, 30)
INSERT INTO MascotasEC (IDMascotasClinica, IDEstudio_ProductosServicios, Diagnostico) VALUES (1, 1, 'Otitis externa')
