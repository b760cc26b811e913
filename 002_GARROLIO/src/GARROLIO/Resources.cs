/*
 * Holds fixed Vietnamese texts for loading notices, prompts and validation messages, spread over
 * three static classes. Each class also keeps its own copy of the texts it uses, so the same words
 * appear in more than one place. Being const, the values are compiled into the code that uses
 * them.
 */
namespace GARROLIO
{
    /// <summary>Texts and role keys of frm_garrolio_PHIEUNHAP.</summary>
    public static class Resources
    {
        /// <summary>
        /// The value equals the form's own name.
        /// </summary>
        public const string frm_garrolio_PHIEUNHAP = "frm_garrolio_PHIEUNHAP";
        public const string Loading = "Đang tải dữ liệu...";
        public const string PleaseWait = "Vui lòng chờ!";
        public const string Inform = "Thông báo";
        /// <summary>
        /// A yes/no prompt; its answer decides whether the earlier document is opened for editing.
        /// </summary>
        public const string ContinueEdit = "Nhà cung cấp này đã có phiếu nhập trong ngày. Tiếp tục sửa phiếu đó?";
        public const string SalesClosed = "Phiếu đã chốt sổ.";
        public const string NotAllowChange = "Không được phép thay đổi";
        /// <summary>
        /// Shown when a required field on the receipt is empty: the date, staff member, warehouse
        /// or supplier.
        /// </summary>
        public const string NotEmptyDate = "Vui lòng điền ngày.";
        public const string NotEmptyNhanVien = "Vui lòng chọn nhân viên.";
        public const string NotEmptyKho = "Vui lòng chọn kho hàng.";
        public const string NotEmptyNhacc = "Vui lòng chọn nhà cung cấp.";
    }

    /// <summary>Texts shared by the screens.</summary>
    public static class frmGlobal_resource
    {
        /// <summary>
        /// Same text as Resources.PleaseWait; changing one does not change the other.
        /// </summary>
        public const string PleaseWait = "Vui lòng chờ!";
        public const string Loading = "Đang tải dữ liệu...";
        public const string Chu_y = "Chú ý";
    }

    /// <summary>Texts and role key of frm_garrolio_MUAHANG.</summary>
    public static class frm_garrolio_MUAHANG_resource
    {
        /// <summary>
        /// As in Resources, the value is the form's name.
        /// </summary>
        public const string frm_garrolio_MUAHANG = "frm_garrolio_MUAHANG";
        public const string ChonPhieu = "Nhà cung cấp này đã có phiếu mua trong ngày. Mở phiếu đó?";
        public const string Nhapngay = "Vui lòng nhập ngày.";
        public const string Chonnhanvien = "Vui lòng chọn nhân viên.";
        public const string Chonkho = "Vui lòng chọn kho hàng.";
        public const string Chonnhacungcap = "Vui lòng chọn nhà cung cấp.";
        /// <summary>
        /// Only this class asks for a cash account.
        /// </summary>
        public const string ChonTaiKhoan = "Vui lòng chọn tài khoản tiền.";
    }
}
