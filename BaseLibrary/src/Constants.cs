namespace BaseLibrary
{
    /// <summary>
    /// Constants
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// HASH_SIZE
        /// </summary>
        public const int HASH_SIZE = 20;
        /// <summary>
        /// GUID_SIZE
        /// </summary>
        public const int GUID_SIZE = 16;
        /// <summary>
        /// KEY_SIZE
        /// </summary>
        public const int KEY_SIZE = 32;
        /// <summary>
        /// INITVECTOR_SIZE
        /// </summary>
        public const int INITVECTOR_SIZE = 16;
        /// <summary>
        /// QUOTE_SQL
        /// </summary>
        public const string QUOTE_SQL = "'";
        /// <summary>
        /// SPACE
        /// </summary>
        public const string SPACE = " ";
        /// <summary>
        /// IntegerDisplayFormat
        /// </summary>
        public const string IntegerDisplayFormat = "{0:#,0}";
        /// <summary>
        /// IntegerEditFormat
        /// </summary>
        public const string IntegerEditFormat = "{0:#,0}";
        /// <summary>
        /// QuantityDisplayFormat
        /// </summary>
        public const string QuantityDisplayFormat = "{0:#,0.######}";
        /// <summary>
        /// DateDisplayFormat
        /// </summary>
        public const string DateDisplayFormat = "{0:MM/dd/yyyy}";
        /// <summary>
        /// PercentageFormat
        /// </summary>
        public const string PercentageFormat = "{0:0.0}";
    }
}
