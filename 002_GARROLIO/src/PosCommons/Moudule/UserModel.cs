namespace PosCommons.Moudule
{
    public static class UserModel
    {
        public static PrintParameter isPrintParameter = PrintParameter.Load();

        /// <summary>
        /// The logged-in store as seen from here (PosCommons.Model.UserModel.UserLoginModel).
        /// </summary>
        public static class UserLoginModel
        {
            public static string GEO_ID
            {
                get { return PosCommons.Model.UserModel.UserLoginModel.GEO_ID; }
            }
        }
    }
}
