namespace TalsaNix
{
    partial class C_Data
    {
        /// <summary>
        /// Class that provides checking for limitations defined by program's license
        /// </summary>
        public static class C_Limitations
        {
            /// <summary>
            /// This is the daily e-mail limit of the license. It is fixed at 250.
            /// </summary>
            public static int MaxEmailsPerDay
            {
                get { return _maxEmailsPerDay; }
            }          

            static int _maxEmailsPerDay = 250;

        }
    }
}
