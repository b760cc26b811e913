-- GARROLIO base schema: users and rights, settings, voucher numbering, the quick sale, stock on hand,
-- cost price and stock movement. Loaded first; the voucher scripts (garrolio.vouchers*.sql) follow.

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
-- Print settings (globalPrint): SoChiTiet1 holds the text ("width;height" for a logo), SoChiTiet2 a logo's bytes.
CREATE TABLE DMKhac (
    Ma nvarchar(50) PRIMARY KEY,
    SoChiTiet1 nvarchar(500) NULL,
    SoChiTiet2 varbinary(max) NULL,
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

-- Quick sale (frm_garrolio_BANHANG_fast): every sale goes out of the first garrolioKHO row, to customer 2.
CREATE TABLE garrolioKHO (
    khoID int PRIMARY KEY,
    tenkho nvarchar(100) NOT NULL
)
GO
CREATE TABLE garrolioDONVITINH (
    donvitinhID int PRIMARY KEY,
    tendonvitinh nvarchar(50) NOT NULL
)
GO
CREATE TABLE garrolioHANGHOA (
    sanphamID int IDENTITY(1,1) PRIMARY KEY,
    masanpham nvarchar(50) NOT NULL,
    tensanpham nvarchar(200) NOT NULL,
    donvitinhID int NULL,
    giavon money NOT NULL DEFAULT 0,
    mavach nvarchar(50) NULL,
    LOAIDANHMUCID int NOT NULL DEFAULT 1,
    LOAISANPHAMID int NOT NULL DEFAULT 1
)
GO
CREATE VIEW v_sanpham AS
    SELECT sanphamID, masanpham, tensanpham, masanpham + N' - ' + tensanpham AS tendayu, donvitinhID, giavon, mavach,
        LOAIDANHMUCID, LOAISANPHAMID
    FROM garrolioHANGHOA
GO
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
CREATE VIEW v_garrolioSOCAI_CT AS
    SELECT ct.*, h.tensanpham FROM garrolioSOCAI_CT ct LEFT JOIN garrolioHANGHOA h ON h.sanphamID = ct.sanphamID
GO
-- The empty line table of a new sale has the same columns.
CREATE VIEW v_garrolioSOCAI_CTTEMP AS
    SELECT * FROM v_garrolioSOCAI_CT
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
-- Voucher numbering and stock (clsSanPham) read every goods voucher and every cash voucher through these
-- views: a voucher script that numbers with createPhieuHang / createPhieuThuChi adds its table here.
CREATE VIEW PHIEUHANG AS
    SELECT garrolioSOCAIId AS idPHIEUHANG, sale_code AS MA, YEAR(ngaytao) AS nam, MONTH(ngaytao) AS thang,
        211 AS idLOAICHUNGTU, CAST(NULL AS int) AS idKHONHAP, khoID AS idKHOXUAT, ngaytao AS NGAYLAP, tongtien AS thanhTien
    FROM garrolioSOCAI
GO
CREATE VIEW PHIEUHANG_CHITIET AS
    SELECT garrolioSOCAI_CTId AS idPHIEUHANGCHITIET, garrolioSOCAIId AS idPHIEUHANG, sanphamID AS idSANPHAM,
        CAST(NULL AS int) AS idNHACUNGCAP, donvitinhID AS idDONVITINH, dongia AS giaVON,
        CAST(0 AS decimal(18,4)) AS SOLUONGNHAP, soluong * ISNULL(heSoQuyDoi, 1) AS SOLUONGXUAT
    FROM garrolioSOCAI_CT
GO
CREATE VIEW PHIEUTHUCHI AS
    SELECT PHIEUTHUCHIID AS idPHIEUTHUCHI, sophieu AS MA, YEAR(ngaytao) AS nam, MONTH(ngaytao) AS thang, 230 AS idLOAICHUNGTU
    FROM kttienmat_phieuthuchi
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

-- Stock on hand (frl_garrolio_HANGTONKHO): products, and the lots of each in each warehouse at their buying price.
CREATE TABLE CATEGORY_KHO (
    CTR_KHO_ID int PRIMARY KEY,
    CTR_KHO_CODE nvarchar(50) NOT NULL,
    CTR_KHO_NAME nvarchar(200) NOT NULL
)
GO
CREATE TABLE CATEGORY_LOAISANPHAM (
    CTR_LOAISP_ID int PRIMARY KEY,
    CTR_LOAISP_CODE nvarchar(50) NOT NULL,
    CTR_LOAISP_NAME nvarchar(200) NOT NULL
)
GO
CREATE TABLE CATEGORY_PRODUCT (
    CTR_PRODUCT_CODE nvarchar(50) PRIMARY KEY,
    CTR_PRODUCT_NAME nvarchar(200) NOT NULL,
    CTR_LOAISP_ID int NULL
)
GO
CREATE TABLE CATEGORY_SOLO_INWAREHOUSE (
    CTR_SOLO_ID int IDENTITY(1,1) PRIMARY KEY,
    CTR_PRODUCT_CODE nvarchar(50) NOT NULL,
    CTR_LOHANG_ID int NOT NULL,
    CTR_KHO_ID int NOT NULL,
    CTR_SOLO_QUANTITY decimal(18,4) NOT NULL,
    REF_PRICE_BUY money NOT NULL
)
GO
-- The quantity on hand per product. @kho and @loaisp are lists ",5,7" of warehouses and product types
-- (empty: all); the other arguments are not used here.
CREATE PROCEDURE SpTaoBangHangTrenSL @kho nvarchar(200), @p2 nvarchar(200), @kho2 nvarchar(200), @p4 nvarchar(10),
    @kho3 nvarchar(200), @p6 nvarchar(10), @loaisp nvarchar(200), @p8 int AS
    SELECT 0 AS CTR_RECORD_STT, p.CTR_PRODUCT_CODE, p.CTR_PRODUCT_NAME, SUM(s.CTR_SOLO_QUANTITY) AS CTR_SOLIKE,
        CAST(0 AS decimal(18,4)) AS TDTT, CAST(0 AS decimal(18,4)) AS TDNC
    FROM CATEGORY_PRODUCT p INNER JOIN CATEGORY_SOLO_INWAREHOUSE s ON s.CTR_PRODUCT_CODE = p.CTR_PRODUCT_CODE
    WHERE (@kho = '' OR N',' + @kho + N',' LIKE N'%,' + CAST(s.CTR_KHO_ID AS nvarchar(10)) + N',%')
        AND (@loaisp = '' OR N',' + @loaisp + N',' LIKE N'%,' + CAST(p.CTR_LOAISP_ID AS nvarchar(10)) + N',%')
    GROUP BY p.CTR_PRODUCT_CODE, p.CTR_PRODUCT_NAME
    ORDER BY p.CTR_PRODUCT_CODE
GO

-- Cost price (frl_garrolio_TINHGIAVON). HD_MUABAN(_CHITIET): purchases; KT_SLKHO: the stock counted at a closing
-- (ID_CHUNGTU, NGAY); KT_NHAPXUAT: the known costs; KT_KETCHUYENCUOITHANG: what a run carries to the next closing.
CREATE TABLE HD_MUABAN (
    ID_CHUNGTU int PRIMARY KEY,
    MACHUNGTU nvarchar(50) NOT NULL,
    LOAI_APDUNG nvarchar(20) NOT NULL,
    TIEN_TE nvarchar(10) NOT NULL,
    NGAY datetime NOT NULL
)
GO
CREATE TABLE HD_MUABAN_CHITIET (
    ID int IDENTITY(1,1) PRIMARY KEY,
    ID_CHUNGTU int NOT NULL,
    NGAY datetime NOT NULL,
    STT int NOT NULL,
    MAHANG int NOT NULL,
    LOAI_DONGHANG nvarchar(20) NOT NULL,
    SOLUONG decimal(18,4) NOT NULL,
    SOLUONGNHAP decimal(18,4) NOT NULL,
    THANHTIEN_NHAP money NOT NULL,
    GIAVON decimal(18,4) NULL
)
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
    ID_CHUNGTU int NOT NULL,
    LOAISUDUNG nvarchar(20) NOT NULL,
    NGAY datetime NOT NULL
)
GO
CREATE TABLE HD_NHAPXUAT (
    ID_CHUNGTU int NOT NULL,
    LOAICHUNGTU nvarchar(20) NOT NULL,
    NGAY datetime NOT NULL
)
GO
CREATE TABLE KT_SLKHO (
    ID int IDENTITY(1,1) PRIMARY KEY,
    code nvarchar(50) NULL,
    MACHUNGTU nvarchar(50) NULL,
    ID_CHUNGTU int NULL,
    NGAY datetime NOT NULL,
    MAHANG int NOT NULL,
    MAKHO int NULL,
    SOLUONG decimal(18,4) NOT NULL,
    GIAVON decimal(18,4) NULL
)
GO
CREATE TABLE KT_NHAPXUAT (
    ID int IDENTITY(1,1) PRIMARY KEY,
    code nvarchar(50) NULL,
    MACHUNGTU nvarchar(50) NULL,
    MAHANG int NOT NULL,
    GIAVON decimal(18,4) NULL
)
GO
-- The screen adds rows by position: MAHANG, ID_CHUNGTU, NGAY, SOLUONGNHAP, GIAVON, MACHUNGTU. An average run leaves
-- MACHUNGTU empty; a FIFO run holds the receipt it has reached.
CREATE TABLE KT_KETCHUYENCUOITHANG (
    MAHANG int NOT NULL,
    ID_CHUNGTU int NULL,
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

-- Stock movement (frl_garrolio_XUATNHAPTON): H_SOLOTON holds the lots of each product (DM_SP) in each warehouse; a lot
-- taken out names in ID2 the product record of the issue, whose dateend dates it.
CREATE TABLE DM_KHO (
    IDKho int PRIMARY KEY,
    TenKho nvarchar(200) NOT NULL
)
GO
CREATE SCHEMA HPT
GO
CREATE TABLE HPT.DM_LOAISP (
    IDLoaiSP int PRIMARY KEY,
    TenLoaiSP nvarchar(200) NOT NULL
)
GO
CREATE VIEW DM_LOAISP AS
    SELECT IDLoaiSP, TenLoaiSP FROM HPT.DM_LOAISP
GO
CREATE TABLE dm_khohang (
    idkho int NOT NULL,
    idloaisp int NOT NULL,
    PRIMARY KEY (idkho, idloaisp)
)
GO
CREATE TABLE DM_SP (
    ID nvarchar(50) PRIMARY KEY,
    TenSP nvarchar(200) NULL,
    Dongia money NULL,
    HeSoQDNhap decimal(18,4) NULL,
    IDLoaiSP int NULL,
    IDDVT int NULL,
    dateend datetime NULL
)
GO
CREATE TABLE H_SOLOTON (
    ID nvarchar(50) NOT NULL,
    ID2 nvarchar(50) NULL,
    SoLuong decimal(18,4) NULL,
    idkho int NULL,
    idnhasx int NULL,
    Idphieunhap int NULL
)
GO
