/*
 * Holds one process-wide set of values about the current user in static fields. Each field is
 * exposed through a static property whose setter stores the value unchanged and whose getter
 * returns it. Every reader sees the last value any code assigned, and no property checks or
 * derives anything.
 */
namespace GARROLIO
{
    /// <summary>
    /// All members are static, so an instance would hold no separate copy of any value.
    /// </summary>
    class globalUser
    {
        #region Fields

        /// <summary>
        /// Until assigned, the string fields hold null and the bool fields hold false.
        /// </summary>
        static private string _userID;
        static private string _userName;
        static private string _fullName;
        static private bool _isAdmin;
        static private bool _isSuperAdmin;
        static private string _nhanvienID;
        static private string _nhanvienName;
        static private string _curPBID;
        static private string _curPBName;
        static private string _curListPBID;
        static private bool _isViewAll;
        static private bool _isInputDate;

        #endregion

        #region Properties

        /// <summary>
        /// No setter rejects null or empty input, and an assignment replaces the value for every
        /// reader at once.
        /// </summary>
        static public string userID
        {
            set { _userID = value; }
            get { return _userID; }
        }
        static public string userName
        {
            set { _userName = value; }
            get { return _userName; }
        }
        static public string fullName
        {
            set { _fullName = value; }
            get { return _fullName; }
        }
        /// <summary>
        /// isAdmin and isSuperAdmin are set independently, and nothing here makes one imply the
        /// other.
        /// </summary>
        static public bool isAdmin
        {
            set { _isAdmin = value; }
            get { return _isAdmin; }
        }
        static public bool isSuperAdmin
        {
            set { _isSuperAdmin = value; }
            get { return _isSuperAdmin; }
        }
        static public string nhanvienID
        {
            set { _nhanvienID = value; }
            get { return _nhanvienID; }
        }
        static public string nhanvienName
        {
            set { _nhanvienName = value; }
            get { return _nhanvienName; }
        }
        static public string curPBID
        {
            set { _curPBID = value; }
            get { return _curPBID; }
        }
        static public string curPBName
        {
            set { _curPBName = value; }
            get { return _curPBName; }
        }
        /// <summary>
        /// Kept as one string and never parsed here, so later readers get whatever format callers
        /// stored.
        /// </summary>
        static public string curListPBID
        {
            set { _curListPBID = value; }
            get { return _curListPBID; }
        }
        static public bool isViewAll
        {
            set { _isViewAll = value; }
            get { return _isViewAll; }
        }
        static public bool isInputDate
        {
            set { _isInputDate = value; }
            get { return _isInputDate; }
        }
        #endregion
    }
}
