-- GARROLIO voucher screens 1: goods receipt (frm_garrolio_PHIEUNHAP), opening stock
-- (frm_garrolio_PHIEUNHAPDAUKY), purchase (frm_garrolio_MUAHANG), the supplier and product editors and
-- the barcode labels. Loaded after garrolio.sql.
-- Keys that the screens compare with decimals (suppliers, employees, warehouses) are decimal; the
-- tables that the screens add rows to have identity keys.

-- Master data shared by the three screens; each screen reads it under its own names (views below).
CREATE TABLE GARROLIO_NHACUNGCAP (
    ID bigint IDENTITY(1,1) PRIMARY KEY,
    MANHACC nvarchar(50) NOT NULL,
    TENNHACC nvarchar(200) NOT NULL,
    DIACHI nvarchar(200) NULL,
    DIENTHOAI nvarchar(50) NULL
)
GO
CREATE TABLE garrolio_nhanvien (
    ID decimal(18,0) PRIMARY KEY,
    Manv nvarchar(50) NOT NULL,
    Tennv nvarchar(200) NOT NULL
)
GO
CREATE TABLE garrolio_kho (
    Makho decimal(18,0) PRIMARY KEY,
    Tenkho nvarchar(200) NOT NULL
)
GO
-- Units; DMDINHMUCDONVI says which units a product may use: a unit is offered when its DINHMUCCAP1
-- occurs in "<base unit id>;HESO<><product DINHMUC>" (frm_GARROLIO_PHIEUNHAP.2.cs).
CREATE TABLE DMDONVITINH (
    ID int PRIMARY KEY,
    TENDONVITINH nvarchar(50) NOT NULL,
    HESO decimal(18,4) NOT NULL DEFAULT 1
)
GO
CREATE TABLE DMDINHMUCDONVI (
    ID int IDENTITY(1,1) PRIMARY KEY,
    DONVITINH int NOT NULL,
    DINHMUCCAP1 nvarchar(100) NOT NULL
)
GO
-- Products: DONVITINH is the base unit, DONVITINH2 the second unit holding HESO base units (DINHMUC
-- is the same count as text for DMDINHMUCDONVI).
CREATE TABLE GARROLIO_SANPHAM (
    ID bigint IDENTITY(1,1) PRIMARY KEY,
    MASANPHAM nvarchar(50) NOT NULL,
    TENSANPHAM nvarchar(200) NOT NULL,
    MAVACH nvarchar(50) NULL,
    DONVITINH int NOT NULL,
    DONVITINH2 int NULL,
    HESO decimal(18,4) NOT NULL DEFAULT 1,
    DINHMUC nvarchar(20) NULL,
    GIANHAP decimal(18,2) NOT NULL DEFAULT 0,
    GIABAN decimal(18,2) NOT NULL DEFAULT 0,
    GIABANBUON decimal(18,2) NOT NULL DEFAULT 0,
    GIABANLE decimal(18,2) NOT NULL DEFAULT 0,
    VAT decimal(18,2) NOT NULL DEFAULT 0,
    CHIETKHAU decimal(18,2) NOT NULL DEFAULT 0,
    INACTIVE bit NOT NULL DEFAULT 0
)
GO
CREATE VIEW DMNHACC AS
    SELECT CAST(ID AS decimal(18,0)) AS ID, MANHACC, TENNHACC, DIACHI, DIENTHOAI FROM GARROLIO_NHACUNGCAP
GO
CREATE VIEW GARROLIO_VIEW_DVT AS
    SELECT ID AS ID_DVT, TENDONVITINH AS TEN_DVT FROM DMDONVITINH
GO

-- frm_garrolio_PHIEUNHAP: saved under these names (frm_GARROLIO_PHIEUNHAP.2.cs), read back through
-- the procedures under the names of frm_garrolio_PHIEUNHAP.cs. CK holds the goods total, PHI the
-- discount total.
CREATE TABLE GARROLIO_PhieuNhap (
    ID bigint IDENTITY(1,1) PRIMARY KEY,
    SOPHIEU nvarchar(30) NULL,
    NGAY datetime NOT NULL,
    NHANVIEN_ID decimal(18,0) NULL,
    KHO_ID decimal(18,0) NULL,
    NHACC_ID decimal(18,0) NULL,
    CK decimal(18,2) NOT NULL DEFAULT 0,
    THUE decimal(18,2) NOT NULL DEFAULT 0,
    PHI decimal(18,2) NOT NULL DEFAULT 0,
    THANHTIEN decimal(18,2) NOT NULL DEFAULT 0,
    MOTA nvarchar(500) NULL,
    MODIFIEDUSER nvarchar(50) NULL,
    CHUCNANG_ID int NULL,
    XUATCHIET bit NOT NULL DEFAULT 0,
    CHOTSO int NOT NULL DEFAULT 0
)
GO
CREATE TABLE GARROLIO_PhieuNhap_CT (
    ID bigint IDENTITY(1,1) PRIMARY KEY,
    GARROLIO_PHIEUNHAP_ID bigint NULL,
    GARROLIO_SANPHAM_ID bigint NULL,
    DONVITINH int NULL,
    TENDONVITINH nvarchar(50) NULL,
    SOLUONG decimal(18,3) NULL,
    DONGIA decimal(18,2) NULL,
    THANHTIEN decimal(18,2) NULL,
    HESO decimal(18,4) NULL,
    THUE decimal(18,2) NULL,
    PHI decimal(18,2) NULL,
    THANHTIENTHUE decimal(18,2) NULL,
    THANHTIENPHI decimal(18,2) NULL
)
GO
CREATE VIEW tbl_GARROLIO_PHIEUNHAP AS
    SELECT ID AS PHIEUNHAPID, SOPHIEU AS SOCHUNGTU, NGAY AS NGAYCHUNGTU, NHACC_ID AS NHACCID FROM GARROLIO_PhieuNhap
GO
-- Suppliers, employees, warehouses.
CREATE PROCEDURE SP_SALES_INPUT AS
BEGIN
    SELECT ID, MANHACC, MANHACC + '-' + TENNHACC AS TENNHACC FROM DMNHACC ORDER BY ID
    SELECT ID AS NHANVIENID, Manv AS MANHANVIEN, Tennv AS TENNHANVIEN FROM garrolio_nhanvien ORDER BY ID
    SELECT Makho AS KHOID, Tenkho AS TENKHO FROM garrolio_kho ORDER BY Makho
END
GO
-- Products under the names of both pieces; a receipt is priced at the purchase price.
CREATE PROCEDURE SP_SALES_DANHMUCSANPHAM AS
    SELECT s.ID, s.MASANPHAM, s.TENSANPHAM, s.DONVITINH, d.TENDONVITINH, s.GIANHAP AS GIABAN, s.HESO, s.DINHMUC,
        s.MAVACH, s.ID AS ID_SANPHAM, s.TENSANPHAM AS TEN_SANPHAM, s.GIANHAP AS SOLUONG_DONVI1, s.DONVITINH AS ID_DVT,
        s.DONVITINH2 AS ID_TYLEQUYDOI, s.HESO AS SOLUONG_DONVI2_QUYDOI, d.TENDONVITINH AS TEN_DVT
    FROM GARROLIO_SANPHAM s LEFT JOIN DMDONVITINH d ON d.ID = s.DONVITINH
    WHERE s.INACTIVE = 0
    ORDER BY s.MASANPHAM
GO
CREATE PROCEDURE SP_SALES_PHIEUNHAP_MST @id bigint AS
    SELECT ID AS PHIEUNHAPID, SOPHIEU AS SOCHUNGTU, NGAY AS NGAYCHUNGTU, NHANVIEN_ID AS NHANVIENID, NHACC_ID AS NHACCID,
        KHO_ID AS KHOID, MOTA, CK AS TIENHANG, THUE AS TIENVAT, PHI AS TIENCHIETKHAU, THANHTIEN AS TIENTHANHTOAN, CHOTSO
    FROM GARROLIO_PhieuNhap WHERE ID = @id
GO
-- Without an id: no lines, only the columns (the template of a new receipt).
CREATE PROCEDURE SP_SALES_PHIEUNHAPCHITIET_MST @id bigint = NULL AS
    SELECT * FROM GARROLIO_PhieuNhap_CT WHERE GARROLIO_PHIEUNHAP_ID = @id ORDER BY ID
GO

-- frm_garrolio_PHIEUNHAPDAUKY (opening stock).
CREATE VIEW nhanvien AS
    SELECT ID AS id_nguoitao, Manv AS Code, Tennv AS Name, 0 AS del, 0 AS xoa FROM garrolio_nhanvien
GO
CREATE VIEW kho AS
    SELECT Makho AS id_kho, Tenkho AS ChuoiXauGiaiDoan, 0 AS del, 0 AS xoa FROM garrolio_kho
GO
CREATE VIEW dvt AS
    SELECT ID AS id_dvt, TENDONVITINH AS dvt, 0 AS del FROM DMDONVITINH
GO
CREATE VIEW sanpham AS
    SELECT s.ID AS masp, s.TENSANPHAM AS tensp, s.DONVITINH AS id_dvt, d.TENDONVITINH AS dvt, s.GIANHAP AS gianhap,
        s.HESO AS heso, s.DONVITINH2 AS id_dvt_xuat, s.MAVACH AS upc, s.MAVACH AS maupc, s.INACTIVE AS del, 0 AS xoa
    FROM GARROLIO_SANPHAM s LEFT JOIN DMDONVITINH d ON d.ID = s.DONVITINH
GO
CREATE TABLE phieunhapkho (
    id bigint IDENTITY(1,1) PRIMARY KEY,
    sophieu nvarchar(30) NULL,
    ngay datetime NOT NULL,
    id_nguoitao decimal(18,0) NULL,
    id_kho decimal(18,0) NULL,
    mota nvarchar(500) NULL,
    thanhtien decimal(18,2) NOT NULL DEFAULT 0,
    vattien decimal(18,2) NOT NULL DEFAULT 0,
    chietkhautien decimal(18,2) NOT NULL DEFAULT 0,
    thanhtoantien decimal(18,2) NOT NULL DEFAULT 0,
    tinhtrang int NULL,
    nhapxuat nvarchar(10) NULL,
    id_nghiepvu int NULL,
    isdutoan bit NOT NULL DEFAULT 0,
    del bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE phieunhapkhodetail (
    id bigint IDENTITY(1,1) PRIMARY KEY,
    id_phieunhap bigint NULL,
    masp bigint NULL,
    id_dvt int NULL,
    dvt nvarchar(50) NULL,
    soluong decimal(18,3) NULL,
    dongia decimal(18,2) NULL,
    thanhtien decimal(18,2) NULL,
    heso decimal(18,4) NULL,
    thuevat decimal(18,2) NULL,
    chietkhau decimal(18,2) NULL,
    vattien decimal(18,2) NULL,
    chietkhautien decimal(18,2) NULL
)
GO

-- frm_garrolio_MUAHANG (purchase with its payment voucher).
CREATE VIEW garrolio_nhacc AS
    SELECT ID, MANHACC, TENNHACC FROM DMNHACC
GO
CREATE TABLE garrolio_tienmat (
    ID int PRIMARY KEY,
    Tentaikhoan nvarchar(100) NOT NULL
)
GO
CREATE TABLE fin_loaithanhtoan (
    ID int PRIMARY KEY,
    Ten nvarchar(100) NOT NULL,
    thanhtoan int NOT NULL DEFAULT 1
)
GO
CREATE TABLE garrolio_hangmuc (
    ID int PRIMARY KEY,
    Mahangmuc int NULL,
    Mahangmuc2 nvarchar(50) NULL
)
GO
CREATE TABLE GARROLIO_KM_COMBO_DT (
    ID int IDENTITY(1,1) PRIMARY KEY,
    MAHANG bigint NULL
)
GO
CREATE VIEW garrolio_Vanphong_Hang AS
    SELECT CAST(NULL AS int) AS Mavitri, s.ID AS Mahang, s.MASANPHAM AS Masp, CAST(NULL AS int) AS Mahangmuc, s.TENSANPHAM AS Tenhang,
        N'..' AS Thuoctinh1, N'..' AS Thuoctinh2, N'..' AS Thuoctinh3, d1.TENDONVITINH AS Donvitinh, d2.TENDONVITINH AS Dvt2,
        CAST(NULL AS nvarchar(50)) AS Dvt3, s.GIANHAP AS Gianhap, s.GIABANBUON AS Gianhap2, s.GIABANLE AS Gianhap3, s.VAT,
        s.CHIETKHAU AS Chietkhau, CAST(NULL AS nvarchar(50)) AS Vitri, CAST(NULL AS nvarchar(200)) AS Ghichu, s.INACTIVE AS inactive
    FROM GARROLIO_SANPHAM s LEFT JOIN DMDONVITINH d1 ON d1.ID = s.DONVITINH LEFT JOIN DMDONVITINH d2 ON d2.ID = s.DONVITINH2
GO
-- Purchases number their keys apart from the goods receipts', since both print as types 1 and 2 by key.
CREATE TABLE garrolio_muahang (
    id bigint IDENTITY(100000001,1) PRIMARY KEY,
    sohieu nvarchar(30) NULL,
    ngay datetime NOT NULL,
    pID_nv decimal(18,0) NULL,
    pID_dt decimal(18,0) NULL,
    makho decimal(18,0) NULL,
    ghichu nvarchar(500) NULL,
    loaithanhtoan int NULL,
    pID_tienmat int NULL,
    tinhCKtruocVAT bit NOT NULL DEFAULT 0,
    tienhang decimal(18,2) NOT NULL DEFAULT 0,
    tienvat decimal(18,2) NOT NULL DEFAULT 0,
    tienck decimal(18,2) NOT NULL DEFAULT 0,
    tongtien decimal(18,2) NOT NULL DEFAULT 0
)
GO
CREATE TABLE garrolio_muahang_dm (
    id bigint IDENTITY(1,1) PRIMARY KEY,
    mamua bigint NULL,
    Mahang bigint NULL,
    Masp nvarchar(50) NULL,
    Tenhang nvarchar(200) NULL,
    Donvitinh nvarchar(50) NULL,
    sl decimal(18,3) NULL,
    gianhap decimal(18,2) NULL,
    thanhtien decimal(18,2) NULL,
    thuevat decimal(18,2) NULL,
    tienvat decimal(18,2) NULL,
    chietkhau decimal(18,2) NULL,
    tienck decimal(18,2) NULL,
    soluongquydoi decimal(18,4) NULL,
    inactive bit NOT NULL DEFAULT 0
)
GO
-- The line template of a new purchase has the columns of its saved lines.
CREATE VIEW garrolio_nhapkho_dm AS
    SELECT * FROM garrolio_muahang_dm
GO
CREATE TABLE garrolio_nhatkychi (
    ID bigint IDENTITY(1,1) PRIMARY KEY,
    sohieu nvarchar(30) NULL,
    ngay datetime NULL,
    pID_nv decimal(18,0) NULL,
    pID_dt decimal(18,0) NULL,
    pID_tienmat int NULL,
    nguoinhan nvarchar(200) NULL,
    ghichu nvarchar(500) NULL,
    sochungtukem nvarchar(100) NULL,
    tienhang decimal(18,2) NOT NULL DEFAULT 0,
    mua_id bigint NULL
)
GO

-- Prints (frmPrintPhieu): 1 the receipt and 2 the invoice of a goods receipt or a purchase (by key),
-- 3 the payment voucher of a purchase.
CREATE PROCEDURE pro_garrolio_inphieunhap @id bigint, @tieude nvarchar(50) AS
BEGIN
    SELECT @tieude AS TIEUDE, p.SOPHIEU, p.NGAY, n.TENNHACC AS DOITAC, p.MOTA AS DIENGIAI, p.THANHTIEN AS TONGTIEN
    FROM GARROLIO_PhieuNhap p LEFT JOIN DMNHACC n ON n.ID = p.NHACC_ID WHERE p.ID = @id
    UNION ALL
    SELECT @tieude, m.sohieu, m.ngay, n.TENNHACC, m.ghichu, m.tongtien
    FROM garrolio_muahang m LEFT JOIN DMNHACC n ON n.ID = m.pID_dt WHERE m.id = @id
    SELECT s.TENSANPHAM AS TENHANG, l.TENDONVITINH AS DVT, l.SOLUONG, l.DONGIA, l.THANHTIEN
    FROM GARROLIO_PhieuNhap_CT l LEFT JOIN GARROLIO_SANPHAM s ON s.ID = l.GARROLIO_SANPHAM_ID WHERE l.GARROLIO_PHIEUNHAP_ID = @id
    UNION ALL
    SELECT l.Tenhang, l.Donvitinh, l.sl, l.gianhap, l.thanhtien FROM garrolio_muahang_dm l WHERE l.mamua = @id
END
GO
CREATE PROCEDURE pro_garrolio_inphieu_1 @id_phieu bigint, @id_thuchi bigint = NULL AS
    EXEC pro_garrolio_inphieunhap @id_phieu, N'PHIẾU NHẬP KHO'
GO
CREATE PROCEDURE pro_garrolio_inphieu_2 @id_phieu bigint, @id_thuchi bigint = NULL AS
    EXEC pro_garrolio_inphieunhap @id_phieu, N'HÓA ĐƠN MUA HÀNG'
GO
CREATE PROCEDURE pro_garrolio_inphieu_3 @id_phieu bigint = NULL, @id_thuchi bigint = NULL AS
BEGIN
    SELECT N'PHIẾU CHI' AS TIEUDE, c.sohieu AS SOPHIEU, c.ngay AS NGAY, ISNULL(c.nguoinhan, n.TENNHACC) AS DOITAC,
        c.ghichu AS DIENGIAI, c.tienhang AS TONGTIEN
    FROM garrolio_nhatkychi c LEFT JOIN DMNHACC n ON n.ID = c.pID_dt WHERE c.ID = @id_thuchi
    SELECT ISNULL(c.ghichu, N'Chi trả mua hàng') AS TENHANG, N'' AS DVT, 1 AS SOLUONG, c.tienhang AS DONGIA, c.tienhang AS THANHTIEN
    FROM garrolio_nhatkychi c WHERE c.ID = @id_thuchi
END
GO

-- Barcode labels of a saved goods receipt (frmPrintBarcode, kind 1): one label per unit received.
CREATE PROCEDURE usp_inmavach_phieunhap @id bigint AS
    SELECT s.MAVACH, s.TENSANPHAM, s.GIABAN, ct.SOLUONG
    FROM GARROLIO_PhieuNhap_CT ct JOIN GARROLIO_SANPHAM s ON s.ID = ct.GARROLIO_SANPHAM_ID
    WHERE ct.GARROLIO_PHIEUNHAP_ID = @id AND s.MAVACH IS NOT NULL
    ORDER BY ct.ID
GO

-- The kinds of payment; the screens make a payment voucher for kinds 2 and 3. Units, staff, warehouses,
-- suppliers, products and cash accounts are the user's data and start empty.
INSERT INTO fin_loaithanhtoan (ID, Ten, thanhtoan) VALUES (1, N'Ghi nợ', 1)
INSERT INTO fin_loaithanhtoan (ID, Ten, thanhtoan) VALUES (2, N'Tiền mặt', 1)
INSERT INTO fin_loaithanhtoan (ID, Ten, thanhtoan) VALUES (3, N'Chuyển khoản', 1)
GO
