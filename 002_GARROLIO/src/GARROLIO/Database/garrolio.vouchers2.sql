-- GARROLIO voucher screens 2: goods issue (frm_garrolio_PHIEUXUAT), sales return
-- (frm_garrolio_TRAHANGBAN), purchase return (frm_garrolio_TRAHANGMUA) and the customer editor
-- (frm_garrolio_KHACHHANG). Loaded after garrolio.sql and garrolio.vouchers1.sql, whose products
-- (GARROLIO_SANPHAM), units (DMDONVITINH), employees, warehouses, suppliers and cash accounts these
-- screens share; each screen reads them under its own names (views and procedures below).

-- Customers.
CREATE TABLE DM12 (
    id bigint IDENTITY(1,1) PRIMARY KEY,
    ma nvarchar(50) NOT NULL,
    ten nvarchar(200) NOT NULL,
    diachi nvarchar(200) NULL,
    dienthoai nvarchar(50) NULL
)
GO

-- frm_garrolio_PHIEUXUAT: products, units and unit conversions under its names.
CREATE VIEW hanghoa AS
    SELECT ID AS id, MASANPHAM AS code, TENSANPHAM AS name FROM GARROLIO_SANPHAM
GO
CREATE VIEW unit AS
    SELECT ID AS id, CAST(ID AS nvarchar(10)) AS code, TENDONVITINH AS name FROM DMDONVITINH
GO
CREATE VIEW hanghoadonvitinh AS
    SELECT ID AS id, ID AS iddonvitinh FROM DMDONVITINH
GO
CREATE VIEW plugin_dvt AS
    SELECT ID AS id_dvt, TENDONVITINH AS ten_dvt FROM DMDONVITINH
GO
CREATE VIEW plugin_qd_dvt AS
    SELECT ID AS id_qddvt, TENDONVITINH AS ten_qddvt FROM DMDONVITINH
GO
CREATE VIEW plugin_dvt_QD AS
    SELECT ID AS id_dvt, ID AS id_qddvt FROM DMDONVITINH
GO
-- chungtu_stt holds the invoice number, '<No>' while none is issued; tinhtrang 0 = open.
CREATE TABLE phieuxuat (
    id bigint IDENTITY(1,1) PRIMARY KEY,
    idref bigint NULL,
    stt nvarchar(30) NULL,
    madonmuahang nvarchar(30) NULL,
    madonbanhang nvarchar(30) NULL,
    ngay datetime NOT NULL,
    idnhanvien decimal(18,0) NULL,
    iddoitacthanhtoan decimal(18,0) NULL,
    idkho decimal(18,0) NULL,
    noidung nvarchar(500) NULL,
    tienhang decimal(18,2) NOT NULL DEFAULT 0,
    tienvat decimal(18,2) NOT NULL DEFAULT 0,
    tienchietkhau decimal(18,2) NOT NULL DEFAULT 0,
    tienthanhtoan decimal(18,2) NOT NULL DEFAULT 0,
    note nvarchar(500) NULL,
    chungtu_stt nvarchar(30) NOT NULL DEFAULT '<No>',
    tinhtrang int NOT NULL DEFAULT 0,
    M_Nguoinhap nvarchar(50) NULL,
    M_Loaiphieu int NULL,
    Hoanthanh bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE phieuxuatdetails (
    id bigint IDENTITY(1,1) PRIMARY KEY,
    idphieuxuat bigint NULL,
    idhanghoa bigint NULL,
    donvitinh int NULL,
    soluong decimal(18,3) NULL,
    dongia decimal(18,2) NULL,
    dongiavon decimal(18,2) NULL,
    thanhtien decimal(18,2) NULL,
    heso decimal(18,4) NULL,
    thuevat decimal(18,2) NULL,
    tienthue decimal(18,2) NULL,
    chietkhau decimal(18,2) NULL,
    tienchietkhau decimal(18,2) NULL
)
GO
CREATE TABLE giaohang (
    id bigint IDENTITY(1,1) PRIMARY KEY,
    idphieuxuat bigint NULL
)
GO
-- Receipts: linked to an issue (idphieuxuat) or to a sales return (hoadon_id).
CREATE TABLE phieuthu (
    ID bigint IDENTITY(1,1) PRIMARY KEY,
    idphieuxuat bigint NULL,
    hoadon_id bigint NULL,
    sophieu nvarchar(30) NULL,
    ngayphieu datetime NULL,
    khachhang_id decimal(18,0) NULL,
    nguoinhan nvarchar(200) NULL,
    mota nvarchar(500) NULL,
    chungtukem nvarchar(200) NULL,
    sotien decimal(18,2) NOT NULL DEFAULT 0,
    taikhoan_id int NULL
)
GO
-- The date up to which the books are closed, per purpose (@mucdich).
CREATE TABLE ngaykhoaso (
    id int IDENTITY(1,1) PRIMARY KEY,
    mucdich nvarchar(50) NOT NULL,
    ngay datetime NOT NULL
)
GO
CREATE PROCEDURE usp_ngaykhoaso @mucdich nvarchar(50) AS
    SELECT MAX(ngay) FROM ngaykhoaso WHERE mucdich = @mucdich
GO
-- Customers, employees, warehouses.
CREATE PROCEDURE usp_sale_phieuxuat_1 AS
BEGIN
    SELECT CAST(id AS decimal(18,0)) AS id, ma, ten FROM DM12 ORDER BY id
    SELECT ID AS id, Manv AS ma, Tennv AS ten FROM garrolio_nhanvien ORDER BY ID
    SELECT Makho AS id, Tenkho AS ten FROM garrolio_kho ORDER BY Makho
END
GO
-- Products, at the sale price, under the names that each piece of the form reads; heso is the number
-- of base units in the second unit (id_qddvt).
CREATE PROCEDURE usp_sale_phieuxuat_2 AS
    SELECT s.ID AS id_hang, s.MAVACH AS mavach, s.TENSANPHAM AS ten_hang, s.GIABAN AS quy_cach, s.DONVITINH AS id_dvt,
        s.DONVITINH2 AS id_qddvt, s.HESO AS heso,
        s.ID AS M_Sanpham_id, s.MASANPHAM AS Ma_sanpham, s.DONVITINH AS M_Donvitinh, s.GIABAN AS DONGIABAN,
        s.HESO AS Heso_chuyendoi, 1 AS Loai,
        s.ID AS id_sp, s.MAVACH AS barcode, s.TENSANPHAM AS ten_sp
    FROM GARROLIO_SANPHAM s
    WHERE s.INACTIVE = 0
    ORDER BY s.MASANPHAM
GO
-- The delete rights of an issue: it exists (access_row_exits) and is still open (access_excute).
CREATE PROCEDURE usp_sale_phieuxuat_3 @id bigint AS
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM phieuxuat WHERE id = @id AND tinhtrang = 0) THEN 1 ELSE 0 END AS bit) AS access_excute,
        CAST(CASE WHEN EXISTS (SELECT 1 FROM phieuxuat WHERE id = @id) THEN 1 ELSE 0 END AS bit) AS access_row_exits
GO

-- frm_garrolio_TRAHANGBAN (sales return). Payment types: 280 paid in full, 281 part paid, 282 owed;
-- the first two take a cash account and a receipt.
CREATE TABLE garrolio_hoaDonKhachTra (
    ID bigint IDENTITY(1,1) PRIMARY KEY,
    sophieu nvarchar(30) NULL,
    ngayphieu datetime NOT NULL,
    nhanvien_id decimal(18,0) NULL,
    khachhang_id decimal(18,0) NULL,
    kho_id decimal(18,0) NULL,
    mota nvarchar(500) NULL,
    hinhthucthanhtoan int NOT NULL DEFAULT 282,
    taikhoan_id int NULL,
    tinhCK bit NOT NULL DEFAULT 0,
    tienhang decimal(18,2) NOT NULL DEFAULT 0,
    tienvat decimal(18,2) NOT NULL DEFAULT 0,
    tienchietkhau decimal(18,2) NOT NULL DEFAULT 0,
    tienthanhtoan decimal(18,2) NOT NULL DEFAULT 0
)
GO
-- The lines of a return (parent_id), under the names of the form's main piece plus the unit name,
-- conversion factor and the line's VAT and discount amounts.
CREATE TABLE garrolio_hoaDonKhach_CT (
    ID bigint IDENTITY(1,1) PRIMARY KEY,
    parent_id bigint NULL,
    masp nvarchar(50) NULL,
    maquanly3 nvarchar(50) NULL,
    sanpham_id bigint NULL,
    soluong decimal(18,3) NULL,
    dvt int NULL,
    tendvt nvarchar(50) NULL,
    heso decimal(18,4) NULL,
    dongia decimal(18,2) NULL,
    thanhtien decimal(18,2) NULL,
    vat decimal(18,2) NULL,
    tienvat decimal(18,2) NULL,
    chietkhau decimal(18,2) NULL,
    tienck decimal(18,2) NULL,
    thanhtoan decimal(18,2) NULL,
    thanhtoancu decimal(18,2) NULL,
    sophieutratra nvarchar(30) NULL,
    ghichu nvarchar(200) NULL
)
GO
-- The returns of a day that loadPhieuCu offers to reopen.
CREATE VIEW garrolio_hoaDonKhach AS
    SELECT ID, 66 AS nhomcongno_id, ngayphieu, 0 AS xoa, khachhang_id FROM garrolio_hoaDonKhachTra
GO
CREATE VIEW GARROLIO_DVT AS
    SELECT ID AS MA_DVT, TENDONVITINH AS TEN_DVT, ID AS cap FROM DMDONVITINH
GO
CREATE TABLE phuongthucthanhtoan (
    ID int PRIMARY KEY,
    TEN nvarchar(100) NOT NULL,
    manhinh nvarchar(20) NOT NULL
)
GO
INSERT INTO phuongthucthanhtoan (ID, TEN, manhinh) VALUES (280, N'Thanh toán đủ', N'TRAHANGBAN')
INSERT INTO phuongthucthanhtoan (ID, TEN, manhinh) VALUES (281, N'Thanh toán một phần', N'TRAHANGBAN')
INSERT INTO phuongthucthanhtoan (ID, TEN, manhinh) VALUES (282, N'Ghi nợ', N'TRAHANGBAN')
INSERT INTO phuongthucthanhtoan (ID, TEN, manhinh) VALUES (131, N'Tiền mặt', N'TRAHANGMUA')
INSERT INTO phuongthucthanhtoan (ID, TEN, manhinh) VALUES (341, N'Chuyển khoản', N'TRAHANGMUA')
INSERT INTO phuongthucthanhtoan (ID, TEN, manhinh) VALUES (331, N'Công nợ', N'TRAHANGMUA')
GO
-- Customers, employees, warehouses, cash accounts, payment types.
CREATE PROCEDURE pro_garrolio_cbo_phieutratra AS
BEGIN
    SELECT CAST(id AS decimal(18,0)) AS ID, ma AS MA, ten AS TEN FROM DM12 ORDER BY id
    SELECT ID, Manv AS MA, Tennv AS TEN FROM garrolio_nhanvien ORDER BY ID
    SELECT Makho AS ID, Tenkho AS TEN FROM garrolio_kho ORDER BY Makho
    SELECT ID, Tentaikhoan AS TEN FROM garrolio_tienmat ORDER BY ID
    SELECT ID, TEN FROM phuongthucthanhtoan WHERE manhinh = N'TRAHANGBAN' ORDER BY ID
END
GO
-- Products under the names that each piece of the form reads.
CREATE PROCEDURE pro_garrolio_cbo_sanphamdichvu AS
    SELECT s.ID AS sanpham_id, s.ID AS masp, s.TENSANPHAM AS tensp, s.MAVACH AS mavach,
        s.DONVITINH AS ma_dvt, d.TENDONVITINH AS ten_dvt, s.DONVITINH2 AS ma_dvt_phu, s.HESO AS he_so_chuyen_doi,
        s.GIABAN AS gia_vipn, s.GIABAN AS gia_chuavat,
        s.DONVITINH AS mvt, s.GIABANLE AS mvt_le, s.HESO AS mv_le_quydoi,
        s.MASANPHAM AS MaHang, s.ID AS iIDMaHang, s.DONVITINH AS iIDMaDonViTinh, s.TENSANPHAM AS cTenHang,
        s.GIANHAP AS fGiaVon, s.GIABANBUON AS fGiaBan1, s.GIABANLE AS fGiaBan2
    FROM GARROLIO_SANPHAM s LEFT JOIN DMDONVITINH d ON d.ID = s.DONVITINH
    WHERE s.INACTIVE = 0
    ORDER BY s.MASANPHAM
GO

-- frm_garrolio_TRAHANGMUA (purchase return). SOPHIEU is the stored code (unit prefix + number),
-- SOPHIEU_DAY_DU the number shown; KIEU_CK 1 = discount per line, 0 = on the total.
CREATE TABLE A_PHIEU_XUAT (
    id bigint IDENTITY(1,1) PRIMARY KEY,
    SOPHIEU nvarchar(40) NULL,
    SOPHIEU_DAY_DU nvarchar(40) NULL,
    NGAY datetime NOT NULL,
    NHANVIEN_ID decimal(18,0) NULL,
    DOITAC_ID decimal(18,0) NULL,
    KHO_ID decimal(18,0) NULL,
    GHICHU nvarchar(500) NULL,
    HINHTHUC_ID int NULL,
    TIEN_MAT_ID int NULL,
    KIEU_CK int NOT NULL DEFAULT 1,
    THANHTIEN decimal(18,2) NOT NULL DEFAULT 0,
    THANHTIENVAT decimal(18,2) NOT NULL DEFAULT 0,
    THANHTIENCHIETKHAU decimal(18,2) NOT NULL DEFAULT 0,
    TIENTHANHTOAN decimal(18,2) NOT NULL DEFAULT 0,
    userid nvarchar(50) NULL
)
GO
-- Lines: TEN_ is the unit name, CHIETKHAU and THUEVAT the line's amounts, TILE* their rates,
-- SOLUONGQUYDOI the conversion factor of the line's unit.
CREATE TABLE garrolio_PNK_ct (
    id bigint IDENTITY(1,1) PRIMARY KEY,
    master_id bigint NULL,
    SANPHAM_ID bigint NULL,
    TEN_ nvarchar(50) NULL,
    MA_ nvarchar(50) NULL,
    SOLUONG decimal(18,3) NULL,
    CHIETKHAU decimal(18,2) NULL,
    TILECHIETKHAU decimal(18,2) NULL,
    GIANHAP decimal(18,2) NULL,
    THUEVAT decimal(18,2) NULL,
    TILETHUEVAT decimal(18,2) NULL,
    THANHTIEN decimal(18,2) NULL,
    THANHTIENVAT decimal(18,2) NULL,
    DONVITINH_ID int NULL,
    SOLUONGQUYDOI decimal(18,4) NULL
)
GO
CREATE VIEW V_PHIEU_XUAT AS
    SELECT * FROM garrolio_PNK_ct
GO
-- The payment voucher of a purchase return (NGUON 2).
CREATE TABLE A_PHIEU_THU (
    id bigint IDENTITY(1,1) PRIMARY KEY,
    NGUON int NOT NULL DEFAULT 2,
    PHIEUTHU_NO_ID bigint NULL,
    SOPHIEU nvarchar(40) NULL,
    SOPHIEU_DAY_DU nvarchar(40) NULL,
    NGAY datetime NULL,
    DOITAC_ID decimal(18,0) NULL,
    NGUOINOP nvarchar(200) NULL,
    GHICHU nvarchar(500) NULL,
    CHUNGTU_GOC nvarchar(200) NULL,
    THANHTIEN decimal(18,2) NOT NULL DEFAULT 0,
    nhanvienid decimal(18,0) NULL,
    nguonientap_ma int NULL
)
GO
CREATE VIEW phieu_xuat AS
    SELECT id, YEAR(NGAY) AS nam_, MONTH(NGAY) AS thang_, DAY(NGAY) AS ngay_, DOITAC_ID AS nhacungcap_id, 1 AS is_hoadon
    FROM A_PHIEU_XUAT
GO
CREATE VIEW V_COMBO_NHA_CUNG_CAP AS
    SELECT ID, MANHACC AS MA, TENNHACC AS TEN FROM DMNHACC
GO
CREATE VIEW V_GARROLIO_NHAN_VIEN AS
    SELECT ID, Manv AS MA, Tennv AS TEN, 1 AS is_show FROM garrolio_nhanvien
GO
CREATE VIEW V_LST_KHOHANG AS
    SELECT Makho AS KHO_ID, Tenkho AS TEN FROM garrolio_kho
GO
CREATE VIEW V_LST_TIENMAT AS
    SELECT ID, Tentaikhoan AS TEN FROM garrolio_tienmat
GO
CREATE VIEW V_LST_PHUONG_THANH_TOAN AS
    SELECT ID, TEN FROM phuongthucthanhtoan WHERE manhinh = N'TRAHANGMUA'
GO
-- Products at the purchase price under the names that each piece of the form reads.
CREATE VIEW V_LST_SANPHAM AS
    SELECT s.ID, s.MASANPHAM AS MA_SP, s.TENSANPHAM AS TEN_SP, s.MAVACH AS MA_VACH, CAST(0 AS bit) AS IS_DICHVU,
        1 AS tonkho_donvigoc,
        s.DONVITINH AS DON_VI_TINH, d.TENDONVITINH AS DVT, s.GIANHAP AS CHI_TIET, s.HESO AS HE_SO, s.DONVITINH2 AS DVT_KHAC_ID,
        s.ID AS ID_SANPHAM, s.GIANHAP AS SOLUONG, s.DONVITINH AS ID_DVT, d.TENDONVITINH AS TEN_DVT, s.HESO AS THEOHOP,
        s.DONVITINH2 AS ID_DVT_QUYDOI,
        s.ID AS PK_SanPham, s.GIANHAP AS GiaMua1, s.GIABANBUON AS GiaMua2, s.GIABANLE AS GiaMua3
    FROM GARROLIO_SANPHAM s LEFT JOIN DMDONVITINH d ON d.ID = s.DONVITINH
    WHERE s.INACTIVE = 0
GO
-- The units of the purchase return's unit list.
CREATE VIEW SYS_OPTION_ITEM AS
    SELECT ID, TENDONVITINH AS VALUE, ID AS DATA_VALUE, 1 AS _FLAG FROM DMDONVITINH
GO
-- Prints (frmPrintPhieu): 6 the goods issue (by its id) or the purchase return's goods slip (by its
-- code), 7 the issue's invoice, 12 the sales return.
CREATE PROCEDURE pro_garrolio_inphieu_6 @id_phieu nvarchar(40), @id_thuchi nvarchar(40) = NULL AS
BEGIN
    SELECT N'PHIẾU XUẤT KHO' AS TIEUDE, p.stt AS SOPHIEU, p.ngay AS NGAY, k.ten AS DOITAC, p.noidung AS DIENGIAI, p.tienthanhtoan AS TONGTIEN
    FROM phieuxuat p LEFT JOIN DM12 k ON k.id = p.iddoitacthanhtoan WHERE CAST(p.id AS nvarchar(40)) = @id_phieu
    UNION ALL
    SELECT N'PHIẾU XUẤT TRẢ HÀNG', p.SOPHIEU_DAY_DU, p.NGAY, n.TEN, p.GHICHU, p.TIENTHANHTOAN
    FROM A_PHIEU_XUAT p LEFT JOIN V_COMBO_NHA_CUNG_CAP n ON n.ID = p.DOITAC_ID WHERE p.SOPHIEU = @id_phieu
    SELECT s.TENSANPHAM AS TENHANG, d.TENDONVITINH AS DVT, l.soluong AS SOLUONG, l.dongia AS DONGIA, l.thanhtien AS THANHTIEN
    FROM phieuxuatdetails l LEFT JOIN GARROLIO_SANPHAM s ON s.ID = l.idhanghoa LEFT JOIN DMDONVITINH d ON d.ID = l.donvitinh
    WHERE CAST(l.idphieuxuat AS nvarchar(40)) = @id_phieu
    UNION ALL
    SELECT s.TENSANPHAM, l.TEN_, l.SOLUONG, l.GIANHAP, l.THANHTIEN
    FROM garrolio_PNK_ct l JOIN A_PHIEU_XUAT p ON p.id = l.master_id LEFT JOIN GARROLIO_SANPHAM s ON s.ID = l.SANPHAM_ID
    WHERE p.SOPHIEU = @id_phieu
END
GO
CREATE PROCEDURE pro_garrolio_inphieu_7 @id_phieu bigint, @id_thuchi bigint = NULL AS
BEGIN
    SELECT N'HÓA ĐƠN BÁN HÀNG' AS TIEUDE, p.stt AS SOPHIEU, p.ngay AS NGAY, k.ten AS DOITAC, p.noidung AS DIENGIAI, p.tienthanhtoan AS TONGTIEN
    FROM phieuxuat p LEFT JOIN DM12 k ON k.id = p.iddoitacthanhtoan WHERE p.id = @id_phieu
    SELECT s.TENSANPHAM AS TENHANG, d.TENDONVITINH AS DVT, l.soluong AS SOLUONG, l.dongia AS DONGIA, l.thanhtien AS THANHTIEN
    FROM phieuxuatdetails l LEFT JOIN GARROLIO_SANPHAM s ON s.ID = l.idhanghoa LEFT JOIN DMDONVITINH d ON d.ID = l.donvitinh
    WHERE l.idphieuxuat = @id_phieu ORDER BY l.id
END
GO
CREATE PROCEDURE pro_garrolio_inphieu_12 @id_phieu bigint, @id_thuchi bigint = NULL AS
BEGIN
    SELECT N'PHIẾU TRẢ HÀNG' AS TIEUDE, p.sophieu AS SOPHIEU, p.ngayphieu AS NGAY, k.ten AS DOITAC, p.mota AS DIENGIAI, p.tienthanhtoan AS TONGTIEN
    FROM garrolio_hoaDonKhachTra p LEFT JOIN DM12 k ON k.id = p.khachhang_id WHERE p.ID = @id_phieu
    SELECT s.TENSANPHAM AS TENHANG, d.TENDONVITINH AS DVT, l.soluong AS SOLUONG, l.dongia AS DONGIA, l.thanhtien AS THANHTIEN
    FROM garrolio_hoaDonKhach_CT l LEFT JOIN GARROLIO_SANPHAM s ON s.ID = l.sanpham_id LEFT JOIN DMDONVITINH d ON d.ID = l.dvt
    WHERE l.parent_id = @id_phieu ORDER BY l.ID
END
GO
-- The purchase return prints by its code (SOPHIEU): 11 the return, 8 its receipt.
CREATE PROCEDURE pro_garrolio_inphieu_11 @id_phieu nvarchar(40), @id_thuchi nvarchar(40) = NULL AS
BEGIN
    SELECT N'PHIẾU TRẢ HÀNG NHÀ CUNG CẤP' AS TIEUDE, p.SOPHIEU_DAY_DU AS SOPHIEU, p.NGAY, n.TEN AS DOITAC, p.GHICHU AS DIENGIAI, p.TIENTHANHTOAN AS TONGTIEN
    FROM A_PHIEU_XUAT p LEFT JOIN V_COMBO_NHA_CUNG_CAP n ON n.ID = p.DOITAC_ID WHERE p.SOPHIEU = @id_phieu
    SELECT s.TENSANPHAM AS TENHANG, l.TEN_ AS DVT, l.SOLUONG, l.GIANHAP AS DONGIA, l.THANHTIEN
    FROM garrolio_PNK_ct l JOIN A_PHIEU_XUAT p ON p.id = l.master_id LEFT JOIN GARROLIO_SANPHAM s ON s.ID = l.SANPHAM_ID
    WHERE p.SOPHIEU = @id_phieu ORDER BY l.id
END
GO
CREATE PROCEDURE pro_garrolio_inphieu_8 @id_phieu nvarchar(40), @id_thuchi nvarchar(40) = NULL AS
BEGIN
    SELECT N'PHIẾU THU' AS TIEUDE, t.SOPHIEU_DAY_DU AS SOPHIEU, t.NGAY, t.NGUOINOP AS DOITAC, t.GHICHU AS DIENGIAI, t.THANHTIEN AS TONGTIEN
    FROM A_PHIEU_THU t WHERE t.SOPHIEU = @id_thuchi
    SELECT t.GHICHU AS TENHANG, N'' AS DVT, 1 AS SOLUONG, t.THANHTIEN AS DONGIA, t.THANHTIEN AS THANHTIEN
    FROM A_PHIEU_THU t WHERE t.SOPHIEU = @id_thuchi
END
GO
