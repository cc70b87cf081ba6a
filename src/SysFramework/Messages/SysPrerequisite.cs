namespace SysFramework.Tools
{
    /// <summary>
    /// Prerequisite parameters.
    /// </summary>
    public struct Requisite
    {
        /// <summary>
        /// company name Parameters.
        /// </summary>
        public string CompanyName;

        /// <summary>
        /// Porduct Name parameters.
        /// </summary>
        public string ProductName;

        /// <summary>
        /// Lotus Notes
        /// </summary>
        public bool LotusNotes;

        /// <summary>
        /// outlook
        /// </summary>
        public bool Outlook;

        /// <summary>
        /// redemption
        /// </summary>
        public bool Redemption;

        /// <summary>
        /// Novell installed
        /// </summary>
        public bool Novell;

        /// <summary>
        /// NLSXBE (outlook Vista)
        /// </summary>
        public bool NLSXBE;

        /// <summary>
        /// outlook configured
        /// </summary>
        public bool OutlookConfigured;

        /// <summary>
        /// src / dest ac
        /// </summary>
        public bool AccessToFileSystem;

        /// <summary>
        /// .net framework
        /// </summary>
        public bool FrameWork35;

        /// <summary>
        /// minimum office
        /// </summary>
        public bool Office;

        /// <summary>
        /// minimum office upgrade
        /// </summary>
        public bool OfficeUpgrade;
    }
}
