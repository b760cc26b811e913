namespace PosCommons.Model
{
    public class SystemParam
    {
        public string PARAM_NAME { get; set; }

        public string REGEXP_STR { get; set; }
    }
}
