-- The older version's data files (6.1) with the tables and columns that ConvertirAlNuevoSelvoLix reads, in Jet SQL
-- for the OleDb stand-in: a line "-- file.mdb" starts a file, each other line is one statement. Two clients, one pet, an article whose category was deleted, planned for the pet with no date, and an appointment with its alarm.
-- clientes.mdb
CREATE TABLE MLEspecies (ID COUNTER, Nom TEXT(50))
CREATE UNIQUE INDEX PK_MLEspecies ON MLEspecies (ID) WITH PRIMARY
INSERT INTO MLEspecies (Nom) VALUES ('Canino')
CREATE TABLE MLPelajes (ID COUNTER, Nom TEXT(50))
CREATE UNIQUE INDEX PK_MLPelajes ON MLPelajes (ID) WITH PRIMARY
INSERT INTO MLPelajes (Nom) VALUES ('Atigrado')
CREATE TABLE MLRazas (ID COUNTER, Nom TEXT(50), esp LONG)
CREATE UNIQUE INDEX PK_MLRazas ON MLRazas (ID) WITH PRIMARY
INSERT INTO MLRazas (Nom, esp) VALUES ('Boxer', 1)
CREATE TABLE CLDepartamento (ID COUNTER, Nom TEXT(50))
CREATE UNIQUE INDEX PK_CLDepartamento ON CLDepartamento (ID) WITH PRIMARY
INSERT INTO CLDepartamento (Nom) VALUES ('Norte')
CREATE TABLE CLLocalidad (ID COUNTER, Nom TEXT(50), Dep LONG, cp TEXT(10), ctel TEXT(10))
CREATE UNIQUE INDEX PK_CLLocalidad ON CLLocalidad (ID) WITH PRIMARY
INSERT INTO CLLocalidad (Nom, Dep, cp, ctel) VALUES ('Centro', 1, '5000', '351')
CREATE TABLE CLMarketing (ID COUNTER, Nom TEXT(50))
CREATE UNIQUE INDEX PK_CLMarketing ON CLMarketing (ID) WITH PRIMARY
INSERT INTO CLMarketing (Nom) VALUES ('Cartel')
CREATE TABLE Clientes (idc COUNTER, ayn TEXT(100), Loc LONG, Dep LONG, dir TEXT(100), tel2 TEXT(50), telc2 TEXT(50), Email TEXT(100), identif TEXT(40), obs MEMO, feci DATETIME, mark LONG, FaltaMail BIT)
CREATE UNIQUE INDEX PK_Clientes ON Clientes (idc) WITH PRIMARY
INSERT INTO Clientes (ayn, Loc, Dep, dir, tel2, telc2, Email, identif, obs, feci, mark, FaltaMail) VALUES ('Gómez, Laura', 1, 1, 'San Martín 120', '4444-1111', '15-2222', 'laura@correo.example', '20111222', 'Viene los sábados', #2012-03-05#, 1, False)
INSERT INTO Clientes (ayn, Loc, Dep, dir, tel2, telc2, Email, identif, obs, feci, mark, FaltaMail) VALUES ('Pérez, Jorge', 0, 0, 'Belgrano 45', '4444-3333', '', '', '', '', #2013-07-20#, 1, True)
CREATE TABLE Mascotas (idm COUNTER, idc LONG, nom TEXT(50), raz LONG, esp LONG, pel LONG, ser TEXT(1), car TEXT(50), rep BIT, ped BIT, sex TEXT(1), fecn DATETIME, pes DOUBLE, dec BIT, chip TEXT(50), obs MEMO, feci DATETIME)
CREATE UNIQUE INDEX PK_Mascotas ON Mascotas (idm) WITH PRIMARY
INSERT INTO Mascotas (idc, nom, raz, esp, pel, ser, car, rep, ped, sex, fecn, pes, dec, chip, obs, feci) VALUES (1, 'Toby', 1, 1, 1, '0', 'Manso', False, False, '1', #2010-01-15#, 24.5, False, '', 'Alérgico', #2012-03-05#)
CREATE TABLE MClinica (idclinica COUNTER, idm LONG, idu LONG, fec DATETIME, cli MEMO, tmp DOUBLE, pes DOUBLE)
CREATE UNIQUE INDEX PK_MClinica ON MClinica (idclinica) WITH PRIMARY
INSERT INTO MClinica (idm, idu, fec, cli, tmp, pes) VALUES (1, 1, #2013-02-01#, 'Control anual', 38.5, 24.5)
CREATE TABLE MAUri (ID COUNTER, idm LONG)
CREATE TABLE MACopro (ID COUNTER, idm LONG)
CREATE TABLE MACultivo (ID COUNTER, idm LONG)
CREATE TABLE MAHemograma (ID COUNTER, idm LONG)
CREATE TABLE MABio (ID COUNTER, idm LONG)
CREATE TABLE MRayos (idray COUNTER, idm LONG)
CREATE TABLE MEco (ideco COUNTER, idm LONG)
CREATE TABLE ArtPlan (ID COUNTER, idm LONG, ida LONG, Si LONG, rep DATETIME, Col DATETIME)
INSERT INTO ArtPlan (idm, ida, Si) VALUES (1, 1, 0)
CREATE TABLE MHospedaje (idcanil COUNTER, idm LONG)
CREATE TABLE Consumo (ID COUNTER, idm LONG, ida LONG)
-- finanzas.mdb
CREATE TABLE FLCategorias (IDCat COUNTER, Nom TEXT(50), suministro TEXT(1), PorcentajeGanancia DOUBLE)
CREATE UNIQUE INDEX PK_FLCategorias ON FLCategorias (IDCat) WITH PRIMARY
CREATE TABLE Articulos (ida COUNTER, nom TEXT(100), idcat LONG, uni TEXT(10), can DOUBLE, canUni DOUBLE, costoNeto CURRENCY, CostoImp CURRENCY, p1 CURRENCY, p2 CURRENCY, p3 CURRENCY, p4 CURRENCY, ventaImp DOUBLE, p1Porcentaje DOUBLE, p2Porcentaje DOUBLE, p3Porcentaje DOUBLE, p4Porcentaje DOUBLE, p1Calcular LONG, p2Calcular LONG, p3Calcular LONG, p4Calcular LONG, Min DOUBLE, CodigoProveedor TEXT(50), cb TEXT(50), vto LONG)
CREATE UNIQUE INDEX PK_Articulos ON Articulos (ida) WITH PRIMARY
INSERT INTO Articulos (nom, idcat, uni, can, canUni, costoNeto, CostoImp, p1, p2, p3, p4, ventaImp, p1Porcentaje, p2Porcentaje, p3Porcentaje, p4Porcentaje, p1Calcular, p2Calcular, p3Calcular, p4Calcular, Min, CodigoProveedor, cb, vto) VALUES ('Vacuna triple', 9, 'u', 10, 1, 100, 21, 200, 200, 200, 200, 21, 0, 0, 0, 0, 1, 1, 1, 1, 2, '', '', 0)
CREATE TABLE Servicios (ID COUNTER, IDA LONG, tiempo LONG)
CREATE TABLE ArtVenc (ID COUNTER, ida LONG)
CREATE TABLE TiposFiscal (ID COUNTER, Nombre TEXT(50))
CREATE UNIQUE INDEX PK_TiposFiscal ON TiposFiscal (ID) WITH PRIMARY
CREATE TABLE Proveedores (idp COUNTER, Nom TEXT(100), iva LONG)
CREATE TABLE Compras (idcompra COUNTER, idp LONG)
CREATE TABLE ComprasDetalle (ID COUNTER, IDCompra LONG)
CREATE TABLE CtaCteP (ID COUNTER, IDCompra LONG, cancelado BIT)
CREATE TABLE CtaCtePagosP (ID COUNTER, IDCompra LONG)
CREATE TABLE Gastos (ID COUNTER, idu LONG)
CREATE TABLE UsoInterno (ID COUNTER, ida LONG)
CREATE TABLE Ventas (IDVenta COUNTER, idm LONG, idc LONG)
CREATE TABLE VentasDetalle (ID COUNTER, IDVenta LONG, Sub CURRENCY)
CREATE TABLE CtaCtePagosC (ID COUNTER, IDVenta LONG, Pago CURRENCY)
-- drsnooping.mdb
CREATE TABLE Configuracion (Ver LONG, CantidadCaniles LONG, Comprobante1 TEXT(50), SimboloComprobante1 TEXT(5), Comprobante2 TEXT(50), SimboloComprobante2 TEXT(5), Comprobante3 TEXT(50), SimboloComprobante3 TEXT(5), Comprobante4 TEXT(50), SimboloComprobante4 TEXT(5), Comprobante5 TEXT(50), SimboloComprobante5 TEXT(5), contadorFacASerie LONG, contadorFacA LONG, contadorFacBSerie LONG, contadorFacB LONG, contadorVentaSerie LONG, contadorVenta LONG, contadorR LONG, contadorT LONG, DefaultEmite LONG, RegistrosIncumplidorTurnos LONG, PorcentajeIncumplidorTurnos LONG, RegistrosDemoraDeudas LONG, PorcentajeDemoraDeudas LONG, RegistrosDeudor LONG, TiempoDeudor LONG, RegistrosBuenosCompradores LONG, totalbuenoscompradores CURRENCY, PorcentajeBuenosCompradores LONG, RegistrosFrecuente LONG, TiempoFrecuente LONG, MensajeriaVencimientosCarta MEMO, MensajeriaVencimientosMail MEMO, MensajeriaAlimento MEMO, MensajeriaNuevoCliente MEMO, MensajeriaDeudoresMail MEMO, MensajeriaDeudoresCarta MEMO, MensajeriaFrecuente MEMO, MensajeriaMedicinaPrepaga MEMO, MensajeriaCumpleMail MEMO, MensajeriaCumpleMailDestacados MEMO, MensajeriaTurno MEMO, UsuarioMail TEXT(100), PasswordMail TEXT(50))
INSERT INTO Configuracion (Ver, CantidadCaniles, Comprobante1, SimboloComprobante1, Comprobante2, SimboloComprobante2, Comprobante3, SimboloComprobante3, Comprobante4, SimboloComprobante4, Comprobante5, SimboloComprobante5, contadorFacASerie, contadorFacA, contadorFacBSerie, contadorFacB, contadorVentaSerie, contadorVenta, contadorR, contadorT, DefaultEmite) VALUES (610, 6, 'Factura A', 'FA', 'Factura B', 'FB', 'Venta', 'V', 'Remito', 'R', 'Ticket', 'T', 1, 10, 1, 20, 1, 30, 40, 50, 3)
CREATE TABLE Veterinaria (Nom TEXT(100), Pro TEXT(100), Dir TEXT(100), Tel TEXT(50))
INSERT INTO Veterinaria (Nom, Pro, Dir, Tel) VALUES ('Veterinaria del Centro', 'Dra. Ruiz', 'Colón 300', '4222-0000')
CREATE TABLE Usuarios (idu COUNTER, nom TEXT(50), up TEXT(50), ut TEXT(1))
CREATE UNIQUE INDEX PK_Usuarios ON Usuarios (idu) WITH PRIMARY
INSERT INTO Usuarios (nom, up, ut) VALUES ('Dra. Ruiz', 'clave', '0')
CREATE TABLE Regimen (ID COUNTER, nom TEXT(50), reg MEMO)
CREATE TABLE TareasAgenda (ID COUNTER, dia DATETIME, hor DATETIME, est BIT, ida LONG, tip LONG, des TEXT(100), ala DATETIME)
INSERT INTO TareasAgenda (dia, hor, est, ida, tip, des, ala) VALUES (#2014-05-10#, #1899-12-30 09:30:00#, False, 1, 1, 'Vacunación', #1899-12-30 09:00:00#)
-- os.mdb
CREATE TABLE Cobradores (id COUNTER, nom TEXT(50))
CREATE TABLE Medicos (id COUNTER, nom TEXT(50))
CREATE TABLE Promotores (id COUNTER, nom TEXT(50))
CREATE TABLE Planes (id COUNTER, nom TEXT(50), monto CURRENCY)
CREATE TABLE Socios (id COUNTER, idc LONG, tipoDoc TEXT(20))
CREATE TABLE MascotasAsociadas (id COUNTER, idm LONG)
CREATE TABLE Pagos (id COUNTER, idc LONG)
