-- GARROLIO schema: users and rights, settings, the quick sale, the voucher screens, voucher numbering and stock, and
-- at the end what the quick sale and the stock-on-hand, cost price and stock movement reports read of them.

-- Users (frmDangNhap): password is the SHA-256 of the password text, in hexadecimal.
CREATE TABLE sys_user (
    userID int IDENTITY(1,1) PRIMARY KEY,
    userName nvarchar(50) NOT NULL,
    password varchar(64) NOT NULL,
    fullName nvarchar(100) NULL,
    isAdmin bit NOT NULL DEFAULT 0,
    isSuperAdmin bit NOT NULL DEFAULT 0,
    nhanvienID decimal(18,0) NULL
)
GO
-- Rights per form (globalFunction.getRoleForm): one '1' or '0' each for view, add, edit, delete, print, approve.
CREATE TABLE sys_user_role (
    userID int NOT NULL,
    form_name nvarchar(100) NOT NULL,
    quyen varchar(6) NOT NULL,
    PRIMARY KEY (userID, form_name)
)
GO
CREATE TABLE sys_log (
    ID int IDENTITY(1,1) PRIMARY KEY,
    userID int NULL,
    ngay datetime NOT NULL,
    noidung nvarchar(500) NULL
)
GO
CREATE PROCEDURE pro_garrolio_dangnhap @userName nvarchar(50), @password varchar(64) AS
    SELECT userID FROM sys_user WHERE userName = @userName AND password = @password
GO
CREATE PROCEDURE pro_garrolio_quyen @userID int, @form_name nvarchar(100) AS
    SELECT quyen FROM sys_user_role WHERE userID = @userID AND form_name = @form_name
GO
CREATE PROCEDURE pro_garrolio_loghistory @userID int, @noidung nvarchar(500) AS
    INSERT INTO sys_log (userID, ngay, noidung) VALUES (@userID, GETDATE(), @noidung)
GO
-- The first user: admin, password admin.
INSERT INTO sys_user (userName, password, fullName, isAdmin, isSuperAdmin, nhanvienID)
VALUES ('admin', '8c6976e5b5410415bde908bd4dee15dfb167a9c873fc4bb8a81f6f2ab448a918', N'Quản trị', 1, 1, 1)
GO

-- Settings that globalSetting reads by id (130-150) and the voucher screens (146).
CREATE TABLE sys_setting (
    sys_setting_id int PRIMARY KEY,
    setting_value nvarchar(200) NULL,
    context nvarchar(200) NULL
)
GO
INSERT INTO sys_setting (sys_setting_id, setting_value, context) VALUES
    (130, '0', N'Số làm tròn'),
    (131, '', N'Số ngày được sửa phiếu (trống: không giới hạn)'),
    (132, '1', N'Sử dụng VAT'),
    (133, '1', N'Sử dụng chiết khấu'),
    (134, '0', N'Số chữ số thập phân của số tiền'),
    (135, '2', N'Số chữ số thập phân của số lượng'),
    (136, '1', N'Loại giấy (1: A4, 2: A5)'),
    (137, '1', N'Hình thức lãi lỗ'),
    (138, '1', N'Sử dụng mã vạch'),
    (139, '1', N'Xem tất cả'),
    (141, '0', N'VAT sau chiết khấu'),
    (142, '0', N'In cột chiết khấu'),
    (143, '0', N'In cột nợ cũ'),
    (146, '1', N'Cảnh báo số lượng tồn'),
    (147, '1', N'Nhập ngày phiếu'),
    (148, '0', N'In cột mã hàng'),
    (149, '1', N'Mẫu phiếu mặc định'),
    (150, '0', N'Hình thức thanh toán mặc định')
GO
-- The settings screen (frmSetting): one row per key.
CREATE TABLE setting (
    idkey nvarchar(100) PRIMARY KEY,
    Value nvarchar(500) NULL,
    Bytes varbinary(max) NULL,
    IsActive bit NULL
)
GO
INSERT INTO setting (idkey, Value, IsActive) VALUES
    ('company_name', '', NULL), ('company_tax_id', '', NULL), ('company_address', '', NULL), ('company_phone', '', NULL),
    ('company_email', '', NULL), ('company_web', '', NULL), ('company_logo', NULL, NULL),
    ('report_name', '', NULL), ('report_header', NULL, NULL), ('report_footer', NULL, NULL), ('report_footer_text', '', NULL),
    ('round_number', '0', NULL), ('update_days', '0', NULL), ('accrpt_conver_decimals', '0', NULL), ('accrpt_qty_decimals', '2', NULL),
    ('accept_vat', '1', NULL), ('allow_cknote', '1', NULL), ('accrpt_output', '1', NULL), ('accrpt_profit', '1', NULL),
    ('require_order', '1', NULL), ('accrpt_onlyoneprice', '1', NULL), ('accrpt_otherprice', '0', NULL), ('accept_afterck', '0', NULL),
    ('check_cost', '0', NULL), ('check_costold', '0', NULL), ('sale_init_option', '0', NULL), ('can_output_banlecost', '0', NULL),
    ('notice_dif_qty', '1', NULL), ('allow_modify', '0', NULL), ('input_date_default', '1', NULL), ('sale_show_costnow', '0', NULL),
    ('sale_default_layout', '1', NULL), ('sale_show_payment_type', '0', NULL),
    ('qtyinstore_mark', '0', 0), ('deptprovider_mark', '0', 0), ('deptcustomer_mark', '0', 0)
GO
-- Print settings (globalPrint): SoChiTiet1 holds the text ("width;height" for a logo), ByteImg1 a logo's bytes.
CREATE TABLE DMKhac (
    Ma nvarchar(50) PRIMARY KEY,
    SoChiTiet1 nvarchar(500) NULL,
    SoChiTiet2 nvarchar(500) NULL,
    SoChiTiet3 nvarchar(500) NULL,
    ByteImg1 varbinary(max) NULL,
    Nhom3 nvarchar(100) NULL,
    TrangThai bit NOT NULL DEFAULT 1
)
GO
-- IPIN "0" prints without a preview.
INSERT INTO DMKhac (Ma, SoChiTiet1) VALUES
    ('IPNAME', N'GARROLIO'), ('IPIN', '1'), ('IPPRNT_NOIKI', N''),
    ('IPPRNT_NGD', N'Giám đốc'), ('IPPRNT_TGD', N''), ('IPPRNT_NKT', N'Kế toán'), ('IPPRNT_TKT', N''),
    ('IPPRNT_NTK', N'Thủ kho'), ('IPPRNT_TTK', N''), ('IPPRNT_NTQ', N'Thủ quỹ'), ('IPPRNT_TTQ', N''),
    ('IPPRNT_NNL', N'Người lập'), ('IPPRNT_TNL', N''), ('IPPRNT_NNG', N'Người giao'), ('IPPRNT_TNG', N''),
    ('IPPRNT_NNN', N'Người nhận'), ('IPPRNT_TNN', N'')
GO

-- Quick sale (frm_garrolio_BANHANG_fast): every sale goes out of the first warehouse, to customer 2; its
-- warehouses, units and products are views (at the end).
CREATE TABLE garrolioSOCAI (
    garrolioSOCAIId int IDENTITY(1,1) PRIMARY KEY,
    sale_code nvarchar(50) NOT NULL,
    ngaytao datetime NOT NULL,
    nguoiTao decimal(18,0) NULL,
    khoID int NULL,
    khachhangID int NULL,
    donvitringID int NULL,
    loaitienID int NULL,
    tienhang money NULL,
    tienthue money NULL,
    chietkhauthem money NULL,
    tongtien money NULL,
    lydoxuat nvarchar(200) NULL,
    loaixuatID int NULL,
    isRowDetail bit NULL
)
GO
CREATE TABLE garrolioSOCAI_CT (
    garrolioSOCAI_CTId int IDENTITY(1,1) PRIMARY KEY,
    garrolioSOCAIId int NOT NULL,
    sanphamID int NOT NULL,
    donvitinhID int NULL,
    soluong decimal(18,4) NOT NULL,
    dongia money NULL,
    thanhtien money NULL,
    heSoQuyDoi decimal(18,4) NULL,
    thuevat decimal(18,2) NULL,
    thuevats money NULL,
    chietkhau decimal(18,2) NULL
)
GO
-- The cash receipt of a sale.
CREATE TABLE kttienmat_phieuthuchi (
    PHIEUTHUCHIID int IDENTITY(1,1) PRIMARY KEY,
    sophieu nvarchar(50) NOT NULL,
    garrolioSOCAIId int NULL,
    tienhang money NULL,
    ngaytao datetime NOT NULL,
    nguoiTao decimal(18,0) NULL,
    khachhangID int NULL,
    noidungthuchi nvarchar(200) NULL,
    lydoxuat nvarchar(200) NULL,
    taikhoanchi nvarchar(50) NULL,
    loaitienID int NULL
)
GO
-- A record by its key, and a new record holding a new code (the screens then update it).
CREATE PROCEDURE sp_getbyid @table nvarchar(100), @id bigint AS
BEGIN
    IF @table = 'garrolioSOCAI'
        SELECT * FROM garrolioSOCAI WHERE garrolioSOCAIId = @id
    ELSE IF @table = 'kttienmat_phieuthuchi'
        SELECT * FROM kttienmat_phieuthuchi WHERE PHIEUTHUCHIID = @id
END
GO
CREATE PROCEDURE sp_getNew_1key @table nvarchar(100), @code nvarchar(50) AS
BEGIN
    IF @table = 'garrolioSOCAI'
    BEGIN
        INSERT INTO garrolioSOCAI (sale_code, ngaytao) VALUES (@code, GETDATE())
        SELECT * FROM garrolioSOCAI WHERE garrolioSOCAIId = SCOPE_IDENTITY()
    END
    ELSE IF @table = 'kttienmat_phieuthuchi'
    BEGIN
        INSERT INTO kttienmat_phieuthuchi (sophieu, ngaytao) VALUES (@code, GETDATE())
        SELECT * FROM kttienmat_phieuthuchi WHERE PHIEUTHUCHIID = SCOPE_IDENTITY()
    END
END
GO
-- The sale's slip (frmPrintPhieu type 25).
CREATE PROCEDURE pro_garrolio_inphieu_25 @id_phieu bigint, @id_thuchi bigint = NULL AS
BEGIN
    SELECT N'PHIẾU BÁN HÀNG' AS TIEUDE, sale_code AS SOPHIEU, ngaytao AS NGAY, NULL AS DOITAC, lydoxuat AS DIENGIAI, tongtien AS TONGTIEN
    FROM garrolioSOCAI WHERE garrolioSOCAIId = @id_phieu
    SELECT h.tensanpham AS TENHANG, d.tendonvitinh AS DVT, l.soluong AS SOLUONG, l.dongia AS DONGIA, l.thanhtien AS THANHTIEN
    FROM garrolioSOCAI_CT l LEFT JOIN garrolioHANGHOA h ON h.sanphamID = l.sanphamID LEFT JOIN garrolioDONVITINH d ON d.donvitinhID = l.donvitinhID
    WHERE l.garrolioSOCAIId = @id_phieu ORDER BY l.garrolioSOCAI_CTId
END
GO

-- Voucher screens 1: goods receipt (frm_garrolio_PHIEUNHAP), opening stock (frm_garrolio_PHIEUNHAPDAUKY),
-- purchase (frm_garrolio_MUAHANG), the supplier and product editors and the barcode labels.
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
-- idSANPHAM: the product key by which clsSanPham.getSLhientai reads a warehouse's stock.
CREATE VIEW sanpham AS
    SELECT s.ID AS masp, s.TENSANPHAM AS tensp, s.DONVITINH AS id_dvt, d.TENDONVITINH AS dvt, s.GIANHAP AS gianhap,
        s.HESO AS heso, s.DONVITINH2 AS id_dvt_xuat, s.MAVACH AS upc, s.MAVACH AS maupc, s.INACTIVE AS del, 0 AS xoa,
        s.ID AS idSANPHAM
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
        CAST(NULL AS nvarchar(50)) AS Dvt3, s.GIANHAP AS Gianhap, s.GIANHAP AS Gianhap2, s.GIANHAP AS Gianhap3, s.VAT,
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

-- Prints (frmPrintPhieu): 1 the receipt and 2 the invoice of a goods receipt, a purchase or (1) a sales
-- return, 3 the payment voucher of a purchase or the refund of a sales return; each table's keys are apart.
CREATE PROCEDURE pro_garrolio_inphieunhap @id bigint, @tieude nvarchar(50) AS
BEGIN
    SELECT @tieude AS TIEUDE, p.SOPHIEU, p.NGAY, n.TENNHACC AS DOITAC, p.MOTA AS DIENGIAI, p.THANHTIEN AS TONGTIEN
    FROM GARROLIO_PhieuNhap p LEFT JOIN DMNHACC n ON n.ID = p.NHACC_ID WHERE p.ID = @id
    UNION ALL
    SELECT @tieude, m.sohieu, m.ngay, n.TENNHACC, m.ghichu, m.tongtien
    FROM garrolio_muahang m LEFT JOIN DMNHACC n ON n.ID = m.pID_dt WHERE m.id = @id
    UNION ALL
    SELECT @tieude, r.sophieu, r.ngayphieu, k.ten, r.mota, r.tienthanhtoan
    FROM garrolio_hoaDonKhachTra r LEFT JOIN DM12 k ON k.id = r.khachhang_id WHERE r.ID = @id
    SELECT s.TENSANPHAM AS TENHANG, l.TENDONVITINH AS DVT, l.SOLUONG, l.DONGIA, l.THANHTIEN
    FROM GARROLIO_PhieuNhap_CT l LEFT JOIN GARROLIO_SANPHAM s ON s.ID = l.GARROLIO_SANPHAM_ID WHERE l.GARROLIO_PHIEUNHAP_ID = @id
    UNION ALL
    SELECT l.Tenhang, l.Donvitinh, l.sl, l.gianhap, l.thanhtien FROM garrolio_muahang_dm l WHERE l.mamua = @id
    UNION ALL
    SELECT s.TENSANPHAM, d.TENDONVITINH, l.soluong, l.dongia, l.thanhtien
    FROM garrolio_hoaDonKhach_CT l LEFT JOIN GARROLIO_SANPHAM s ON s.ID = l.sanpham_id LEFT JOIN DMDONVITINH d ON d.ID = l.dvt
    WHERE l.parent_id = @id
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
    UNION ALL
    SELECT N'PHIẾU CHI', t.sophieu, t.ngayphieu, ISNULL(t.nguoinhan, k.ten), t.mota, t.sotien
    FROM phieuthu t LEFT JOIN DM12 k ON k.id = t.khachhang_id WHERE t.ID = @id_thuchi
    SELECT ISNULL(c.ghichu, N'Chi trả mua hàng') AS TENHANG, N'' AS DVT, 1 AS SOLUONG, c.tienhang AS DONGIA, c.tienhang AS THANHTIEN
    FROM garrolio_nhatkychi c WHERE c.ID = @id_thuchi
    UNION ALL
    SELECT ISNULL(t.mota, N'Trả tiền hàng bán bị trả lại'), N'', 1, t.sotien, t.sotien FROM phieuthu t WHERE t.ID = @id_thuchi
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

-- Voucher screens 2: goods issue (frm_garrolio_PHIEUXUAT), sales return (frm_garrolio_TRAHANGBAN),
-- purchase return (frm_garrolio_TRAHANGMUA) and the customer editor (frm_garrolio_KHACHHANG). They share
-- the products, units, employees, warehouses, suppliers and cash accounts above, each under its own names.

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
-- Receipts: linked to an issue (idphieuxuat) or to a sales return (hoadon_id). Their keys are apart from the
-- purchases' payment vouchers' (garrolio_nhatkychi), since a sales return's refund prints as type 3 by key too.
CREATE TABLE phieuthu (
    ID bigint IDENTITY(200000001,1) PRIMARY KEY,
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
-- the first two take a cash account and a receipt. Keys are apart from the goods receipts' and the purchases',
-- since the return's goods-in slip prints as type 1 by key too.
CREATE TABLE garrolio_hoaDonKhachTra (
    ID bigint IDENTITY(200000001,1) PRIMARY KEY,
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
-- Products under the names that each piece of the form reads; every sale price is the product's sale price.
CREATE PROCEDURE pro_garrolio_cbo_sanphamdichvu AS
    SELECT s.ID AS sanpham_id, s.ID AS masp, s.TENSANPHAM AS tensp, s.MAVACH AS mavach,
        s.DONVITINH AS ma_dvt, d.TENDONVITINH AS ten_dvt, s.DONVITINH2 AS ma_dvt_phu, s.HESO AS he_so_chuyen_doi,
        s.GIABAN AS gia_vipn, s.GIABAN AS gia_chuavat,
        s.DONVITINH AS mvt, s.GIABAN AS mvt_le, s.HESO AS mv_le_quydoi,
        s.MASANPHAM AS MaHang, s.ID AS iIDMaHang, s.DONVITINH AS iIDMaDonViTinh, s.TENSANPHAM AS cTenHang,
        s.GIANHAP AS fGiaVon, s.GIABAN AS fGiaBan1, s.GIABAN AS fGiaBan2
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
-- Products at the purchase price (every purchase price of the price tool) under the names that each piece of the
-- form reads.
CREATE VIEW V_LST_SANPHAM AS
    SELECT s.ID, s.MASANPHAM AS MA_SP, s.TENSANPHAM AS TEN_SP, s.MAVACH AS MA_VACH, CAST(0 AS bit) AS IS_DICHVU,
        1 AS tonkho_donvigoc,
        s.DONVITINH AS DON_VI_TINH, d.TENDONVITINH AS DVT, s.GIANHAP AS CHI_TIET, s.HESO AS HE_SO, s.DONVITINH2 AS DVT_KHAC_ID,
        s.ID AS ID_SANPHAM, s.GIANHAP AS SOLUONG, s.DONVITINH AS ID_DVT, d.TENDONVITINH AS TEN_DVT, s.HESO AS THEOHOP,
        s.DONVITINH2 AS ID_DVT_QUYDOI,
        s.ID AS PK_SanPham, s.GIANHAP AS GiaMua1, s.GIANHAP AS GiaMua2, s.GIANHAP AS GiaMua3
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

-- Voucher numbering and stock (clsSanPham) read every goods voucher and every cash voucher through these
-- views, each table under the type that its screen numbers with (createPhieuHang / createPhieuThuChi). The quick
-- sale keeps its own keys; the other tables' keys (of vouchers and of lines) are moved past them (type * 10^10 +
-- key) so that no two share a key (the two tables of type 231 number their keys apart). Lines count in the
-- product's own unit: a line in another unit holds quantity / factor of it, as the screens' stock checks count.
CREATE VIEW PHIEUHANG AS
    SELECT CAST(garrolioSOCAIId AS bigint) AS idPHIEUHANG, sale_code AS MA, YEAR(ngaytao) AS nam, MONTH(ngaytao) AS thang,
        211 AS idLOAICHUNGTU, CAST(NULL AS decimal(18,0)) AS idKHONHAP, CAST(khoID AS decimal(18,0)) AS idKHOXUAT,
        ngaytao AS NGAYLAP, CAST(tongtien AS decimal(18,2)) AS thanhTien
    FROM garrolioSOCAI
    UNION ALL
    SELECT 2160000000000 + ID, SOPHIEU, YEAR(NGAY), MONTH(NGAY), 216, KHO_ID, NULL, NGAY, THANHTIEN FROM GARROLIO_PhieuNhap
    UNION ALL
    SELECT 2220000000000 + id, sophieu, YEAR(ngay), MONTH(ngay), 222, id_kho, NULL, ngay, thanhtoantien FROM phieunhapkho
    UNION ALL
    SELECT 2100000000000 + id, sohieu, YEAR(ngay), MONTH(ngay), 210, makho, NULL, ngay, tongtien FROM garrolio_muahang
    UNION ALL
    SELECT 2170000000000 + id, stt, YEAR(ngay), MONTH(ngay), 217, NULL, idkho, ngay, tienthanhtoan FROM phieuxuat
    UNION ALL
    SELECT 2120000000000 + ID, sophieu, YEAR(ngayphieu), MONTH(ngayphieu), 212, kho_id, NULL, ngayphieu, tienthanhtoan
    FROM garrolio_hoaDonKhachTra
    UNION ALL
    SELECT 2130000000000 + id, SOPHIEU_DAY_DU, YEAR(NGAY), MONTH(NGAY), 213, NULL, KHO_ID, NGAY, TIENTHANHTOAN FROM A_PHIEU_XUAT

GO
CREATE VIEW PHIEUHANG_CHITIET AS
    SELECT garrolioSOCAI_CTId AS idPHIEUHANGCHITIET, garrolioSOCAIId AS idPHIEUHANG, sanphamID AS idSANPHAM,
        CAST(NULL AS int) AS idNHACUNGCAP, donvitinhID AS idDONVITINH, dongia AS giaVON,
        CAST(0 AS decimal(18,4)) AS SOLUONGNHAP, soluong * ISNULL(heSoQuyDoi, 1) AS SOLUONGXUAT
    FROM garrolioSOCAI_CT
    UNION ALL
    SELECT 2160000000000 + ID, 2160000000000 + GARROLIO_PHIEUNHAP_ID, GARROLIO_SANPHAM_ID, NULL, DONVITINH, DONGIA,
        SOLUONG / ISNULL(NULLIF(HESO, 0), 1), 0
    FROM GARROLIO_PhieuNhap_CT
    UNION ALL
    SELECT 2220000000000 + id, 2220000000000 + id_phieunhap, masp, NULL, id_dvt, dongia, soluong / ISNULL(NULLIF(heso, 0), 1), 0
    FROM phieunhapkhodetail
    UNION ALL
    SELECT 2100000000000 + id, 2100000000000 + mamua, Mahang, NULL, NULL, gianhap, sl / ISNULL(NULLIF(soluongquydoi, 0), 1), 0
    FROM garrolio_muahang_dm
    UNION ALL
    SELECT 2120000000000 + ID, 2120000000000 + parent_id, sanpham_id, NULL, dvt, dongia, soluong / ISNULL(NULLIF(heso, 0), 1), 0
    FROM garrolio_hoaDonKhach_CT
    UNION ALL
    SELECT 2170000000000 + id, 2170000000000 + idphieuxuat, idhanghoa, NULL, donvitinh, dongiavon, 0, soluong / ISNULL(NULLIF(heso, 0), 1)
    FROM phieuxuatdetails
    UNION ALL
    SELECT 2130000000000 + id, 2130000000000 + master_id, SANPHAM_ID, NULL, DONVITINH_ID, GIANHAP, 0,
        SOLUONG / ISNULL(NULLIF(SOLUONGQUYDOI, 0), 1)
    FROM garrolio_PNK_ct

GO
CREATE VIEW PHIEUTHUCHI AS
    SELECT CAST(PHIEUTHUCHIID AS bigint) AS idPHIEUTHUCHI, sophieu AS MA, YEAR(ngaytao) AS nam, MONTH(ngaytao) AS thang,
        230 AS idLOAICHUNGTU
    FROM kttienmat_phieuthuchi
    UNION ALL
    SELECT 2310000000000 + ID, sohieu, YEAR(ngay), MONTH(ngay), 231 FROM garrolio_nhatkychi
    UNION ALL
    SELECT 2310000000000 + ID, sophieu, YEAR(ngayphieu), MONTH(ngayphieu), 231 FROM phieuthu
    UNION ALL
    SELECT 2300000000000 + id, SOPHIEU_DAY_DU, YEAR(NGAY), MONTH(NGAY), 230 FROM A_PHIEU_THU
GO

-- The quick sale and the Kho reports read the warehouses, units and products above and the stock ledger
-- (PHIEUHANG, PHIEUHANG_CHITIET) under their own names. Products carry no type: all are goods, type 1.

-- Quick sale (frm_garrolio_BANHANG_fast): a line is priced at giavon, the product's sale price.
CREATE VIEW garrolioKHO AS
    SELECT CAST(Makho AS int) AS khoID, Tenkho AS tenkho FROM garrolio_kho
GO
CREATE VIEW garrolioDONVITINH AS
    SELECT ID AS donvitinhID, TENDONVITINH AS tendonvitinh FROM DMDONVITINH
GO
CREATE VIEW garrolioHANGHOA AS
    SELECT CAST(ID AS int) AS sanphamID, MASANPHAM AS masanpham, TENSANPHAM AS tensanpham, DONVITINH AS donvitinhID,
        GIABAN AS giavon, MAVACH AS mavach, 1 AS LOAIDANHMUCID, 1 AS LOAISANPHAMID
    FROM GARROLIO_SANPHAM
GO
CREATE VIEW v_sanpham AS
    SELECT sanphamID, masanpham, tensanpham, masanpham + N' - ' + tensanpham AS tendayu, donvitinhID, giavon, mavach,
        LOAIDANHMUCID, LOAISANPHAMID
    FROM garrolioHANGHOA
GO
CREATE VIEW v_garrolioSOCAI_CT AS
    SELECT ct.*, h.tensanpham FROM garrolioSOCAI_CT ct LEFT JOIN garrolioHANGHOA h ON h.sanphamID = ct.sanphamID
GO
-- The empty line table of a new sale has the same columns.
CREATE VIEW v_garrolioSOCAI_CTTEMP AS
    SELECT * FROM v_garrolioSOCAI_CT
GO

-- The lots: the lines that bring stock in at a buying price (purchases 210, goods receipts 216, opening stock 222),
-- numbered oldest first (thutu).
CREATE VIEW LOHANG AS
    SELECT c.idPHIEUHANGCHITIET AS id, c.idPHIEUHANG AS idphieu, h.NGAYLAP AS ngay, c.idSANPHAM AS idsanpham,
        h.idKHONHAP AS idkho, c.SOLUONGNHAP AS soluong, c.giaVON AS gia,
        ROW_NUMBER() OVER (ORDER BY h.NGAYLAP, c.idPHIEUHANGCHITIET) AS thutu
    FROM PHIEUHANG_CHITIET c JOIN PHIEUHANG h ON h.idPHIEUHANG = c.idPHIEUHANG
    WHERE h.idLOAICHUNGTU IN (210, 216, 222)
GO

-- Stock on hand (frl_garrolio_HANGTONKHO): the products, and the lots of each in each warehouse at their buying price.
CREATE VIEW CATEGORY_KHO AS
    SELECT CAST(Makho AS int) AS CTR_KHO_ID, CAST(Makho AS nvarchar(50)) AS CTR_KHO_CODE, Tenkho AS CTR_KHO_NAME FROM garrolio_kho
GO
CREATE VIEW CATEGORY_SOLO_INWAREHOUSE AS
    SELECT l.id AS CTR_SOLO_ID, s.MASANPHAM AS CTR_PRODUCT_CODE, l.thutu AS CTR_LOHANG_ID, CAST(l.idkho AS int) AS CTR_KHO_ID,
        l.soluong AS CTR_SOLO_QUANTITY, l.gia AS REF_PRICE_BUY
    FROM LOHANG l JOIN GARROLIO_SANPHAM s ON s.ID = l.idsanpham
GO
-- The quantity on hand per product from the ledger. @kho and @loaisp are lists ",5,7" of warehouses and product
-- types (empty: all); the other arguments are not used here.
CREATE PROCEDURE SpTaoBangHangTrenSL @kho nvarchar(200), @p2 nvarchar(200), @kho2 nvarchar(200), @p4 nvarchar(10),
    @kho3 nvarchar(200), @p6 nvarchar(10), @loaisp nvarchar(200), @p8 int AS
    SELECT 0 AS CTR_RECORD_STT, s.MASANPHAM AS CTR_PRODUCT_CODE, s.TENSANPHAM AS CTR_PRODUCT_NAME,
        SUM(c.SOLUONGNHAP - c.SOLUONGXUAT) AS CTR_SOLIKE, CAST(0 AS decimal(18,4)) AS TDTT, CAST(0 AS decimal(18,4)) AS TDNC
    FROM PHIEUHANG_CHITIET c JOIN PHIEUHANG h ON h.idPHIEUHANG = c.idPHIEUHANG JOIN GARROLIO_SANPHAM s ON s.ID = c.idSANPHAM
    WHERE (@kho = '' OR N',' + @kho + N',' LIKE N'%,' + CAST(CAST(ISNULL(h.idKHONHAP, h.idKHOXUAT) AS int) AS nvarchar(10)) + N',%')
        AND (@loaisp = '' OR N',' + @loaisp + N',' LIKE N'%,1,%')
    GROUP BY s.MASANPHAM, s.TENSANPHAM
    ORDER BY s.MASANPHAM
GO

-- Cost price (frl_garrolio_TINHGIAVON). HD_MUABAN(_CHITIET): the vouchers of the lots and their lines; KT_SLKHO: the
-- stock counted at a closing (ID_CHUNGTU, NGAY), which no screen makes; KT_NHAPXUAT: the known cost of each
-- product, its purchase price; KT_KETCHUYENCUOITHANG: what a run carries to the next closing.
CREATE VIEW HD_MUABAN AS
    SELECT idPHIEUHANG AS ID_CHUNGTU, MA AS MACHUNGTU, N'CODINH' AS LOAI_APDUNG, N'VND' AS TIEN_TE, NGAYLAP AS NGAY
    FROM PHIEUHANG WHERE idLOAICHUNGTU IN (210, 216, 222)
GO
CREATE VIEW HD_MUABAN_CHITIET AS
    SELECT id AS ID, idphieu AS ID_CHUNGTU, ngay AS NGAY, CAST(ROW_NUMBER() OVER (PARTITION BY idphieu ORDER BY id) AS int) AS STT,
        idsanpham AS MAHANG, N'HANGHOA' AS LOAI_DONGHANG, soluong AS SOLUONG, soluong AS SOLUONGNHAP,
        soluong * gia AS THANHTIEN_NHAP, CAST(NULL AS decimal(18,4)) AS GIAVON
    FROM LOHANG
GO
CREATE TABLE YCNB_MUABAN (
    ID int IDENTITY(1,1) PRIMARY KEY,
    NGAY datetime NOT NULL,
    MACHUNGTU nvarchar(50) NULL,
    MAHANG int NOT NULL,
    SOLUONG decimal(18,4) NOT NULL,
    GIANHAP_CHUATHUE money NOT NULL
)
GO
CREATE TABLE HD_SDKHO (
    ID_CHUNGTU bigint NOT NULL,
    LOAISUDUNG nvarchar(20) NOT NULL,
    NGAY datetime NOT NULL
)
GO
CREATE TABLE HD_NHAPXUAT (
    ID_CHUNGTU bigint NOT NULL,
    LOAICHUNGTU nvarchar(20) NOT NULL,
    NGAY datetime NOT NULL
)
GO
CREATE TABLE KT_SLKHO (
    ID int IDENTITY(1,1) PRIMARY KEY,
    code nvarchar(50) NULL,
    MACHUNGTU nvarchar(50) NULL,
    ID_CHUNGTU bigint NULL,
    NGAY datetime NOT NULL,
    MAHANG int NOT NULL,
    MAKHO int NULL,
    SOLUONG decimal(18,4) NOT NULL,
    GIAVON decimal(18,4) NULL
)
GO
CREATE VIEW KT_NHAPXUAT AS
    SELECT ID, CAST(NULL AS nvarchar(50)) AS code, CAST(NULL AS nvarchar(50)) AS MACHUNGTU, ID AS MAHANG,
        CAST(GIANHAP AS decimal(18,4)) AS GIAVON
    FROM GARROLIO_SANPHAM
GO
-- The screen adds rows by position: MAHANG, ID_CHUNGTU, NGAY, SOLUONGNHAP, GIAVON, MACHUNGTU. An average run leaves
-- MACHUNGTU empty; a FIFO run holds the receipt it has reached.
CREATE TABLE KT_KETCHUYENCUOITHANG (
    MAHANG int NOT NULL,
    ID_CHUNGTU bigint NULL,
    NGAY datetime NOT NULL,
    SOLUONGNHAP decimal(18,4) NULL,
    GIAVON decimal(18,4) NULL,
    MACHUNGTU nvarchar(50) NULL,
    PRIMARY KEY (NGAY, MAHANG)
)
GO
-- The runs of each method.
CREATE VIEW KT_GIAVON AS
    SELECT MIN(MAHANG) AS id, NGAY FROM KT_KETCHUYENCUOITHANG WHERE MACHUNGTU IS NULL GROUP BY NGAY
GO
CREATE VIEW KT_GIAVON_FIFO AS
    SELECT MIN(MAHANG) AS id, NGAY FROM KT_KETCHUYENCUOITHANG WHERE MACHUNGTU IS NOT NULL GROUP BY NGAY
GO
CREATE VIEW VIEW_KT_GIAVON AS
    SELECT NGAY, '0' AS LOAISUDUNG, COUNT(*) AS SOMATHANG FROM KT_KETCHUYENCUOITHANG WHERE MACHUNGTU IS NULL GROUP BY NGAY
GO
CREATE VIEW VIEW_KT_GIAVON_FIFO AS
    SELECT NGAY, 'NHAPXUAT' AS LOAISUDUNG, COUNT(*) AS SOMATHANG FROM KT_KETCHUYENCUOITHANG WHERE MACHUNGTU IS NOT NULL GROUP BY NGAY
GO
-- The stock counted at a closing with its weighted average buying price up to then; MAKHO 0 marks a row that the
-- average run has not merged yet.
CREATE VIEW VIEW_KETCHUYENCUOITHANG AS
    SELECT s.ID_CHUNGTU, s.NGAY, s.MAHANG, 0 AS MAKHO, SUM(s.SOLUONG) AS SOLUONG,
        (SELECT SUM(b.THANHTIEN_NHAP) / NULLIF(SUM(b.SOLUONGNHAP), 0) FROM HD_MUABAN_CHITIET b
         WHERE b.MAHANG = s.MAHANG AND b.NGAY <= s.NGAY AND b.LOAI_DONGHANG = N'HANGHOA') AS GIAVON
    FROM KT_SLKHO s
    GROUP BY s.ID_CHUNGTU, s.NGAY, s.MAHANG
GO

-- Stock movement (frl_garrolio_XUATNHAPTON): DM_SP holds a product record for each line of the ledger, dated by its
-- voucher; H_SOLOTON holds the lots in each warehouse (Idphieunhap their voucher), cut into the parts that each
-- outgoing line took, oldest lot first (ID2 names that line's record), and the part left. IDDVT is left empty, as
-- the report lists a type once per unit.
CREATE VIEW DM_KHO AS
    SELECT CAST(Makho AS int) AS IDKho, Tenkho AS TenKho FROM garrolio_kho
GO
CREATE SCHEMA HPT
GO
CREATE VIEW HPT.DM_LOAISP AS
    SELECT 1 AS IDLoaiSP, N'Hàng hóa' AS TenLoaiSP
GO
CREATE VIEW DM_LOAISP AS
    SELECT IDLoaiSP, TenLoaiSP FROM HPT.DM_LOAISP
GO
CREATE VIEW CATEGORY_LOAISANPHAM AS
    SELECT IDLoaiSP AS CTR_LOAISP_ID, CAST(IDLoaiSP AS nvarchar(50)) AS CTR_LOAISP_CODE, TenLoaiSP AS CTR_LOAISP_NAME FROM HPT.DM_LOAISP
GO
-- The types that a warehouse holds; the report reads it only for products of type -2.
CREATE TABLE dm_khohang (
    idkho int NOT NULL,
    idloaisp int NOT NULL,
    PRIMARY KEY (idkho, idloaisp)
)
GO
CREATE VIEW DM_SP AS
    SELECT CAST(c.idPHIEUHANGCHITIET AS nvarchar(50)) AS ID, s.TENSANPHAM AS TenSP, c.giaVON AS Dongia,
        CAST(1 AS decimal(18,4)) AS HeSoQDNhap, 1 AS IDLoaiSP, CAST(NULL AS int) AS IDDVT, h.NGAYLAP AS dateend
    FROM PHIEUHANG_CHITIET c JOIN PHIEUHANG h ON h.idPHIEUHANG = c.idPHIEUHANG LEFT JOIN GARROLIO_SANPHAM s ON s.ID = c.idSANPHAM
GO
CREATE VIEW H_SOLOTON AS
    WITH lo AS (
        SELECT id, idphieu, idsanpham, idkho, soluong, SUM(soluong) OVER (PARTITION BY idsanpham, idkho ORDER BY thutu) AS den
        FROM LOHANG
    ), ra AS (
        SELECT c.idPHIEUHANGCHITIET AS id, c.idSANPHAM AS idsanpham, h.idKHOXUAT AS idkho, c.SOLUONGXUAT AS soluong,
            SUM(c.SOLUONGXUAT) OVER (PARTITION BY c.idSANPHAM, h.idKHOXUAT ORDER BY h.NGAYLAP, c.idPHIEUHANGCHITIET) AS den
        FROM PHIEUHANG_CHITIET c JOIN PHIEUHANG h ON h.idPHIEUHANG = c.idPHIEUHANG
        WHERE c.SOLUONGXUAT > 0
    ), phan AS (
        SELECT lo.id, ra.id AS id2, lo.idphieu, lo.idkho,
            CASE WHEN lo.den < ra.den THEN lo.den ELSE ra.den END
            - CASE WHEN lo.den - lo.soluong > ra.den - ra.soluong THEN lo.den - lo.soluong ELSE ra.den - ra.soluong END AS soluong
        FROM lo JOIN ra ON ra.idsanpham = lo.idsanpham AND ra.idkho = lo.idkho
            AND ra.den - ra.soluong < lo.den AND lo.den - lo.soluong < ra.den
    )
    SELECT CAST(id AS nvarchar(50)) AS ID, CAST(id2 AS nvarchar(50)) AS ID2, soluong AS SoLuong, CAST(idkho AS int) AS idkho,
        CAST(NULL AS int) AS idnhasx, idphieu AS Idphieunhap
    FROM phan
    UNION ALL
    SELECT CAST(lo.id AS nvarchar(50)), NULL, lo.soluong - ISNULL((SELECT SUM(p.soluong) FROM phan p WHERE p.id = lo.id), 0),
        CAST(lo.idkho AS int), NULL, lo.idphieu
    FROM lo
GO
