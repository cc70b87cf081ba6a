using System;

namespace SysFramework.Tools
{
    /// <summary>
    /// Plain holder of strings and a flag describing the product, publisher and support resources.
    /// </summary>
    public class AboutUsParams
    {

        /// <summary>
        /// This is CompanyName.
        /// </summary>
        public string CompanyName;

        /// <summary>
        /// This is Year.
        /// </summary>
        public string Year;

        /// <summary>
        /// This is ProductName.
        /// </summary>
        public string ProductName;

        /// <summary>
        /// This is ProductVersion.
        /// </summary>
        public string ProductVersion;

        /// <summary>
        /// This is ProductWebSite.
        /// </summary>
        public string ProductWebSite;

        /// <summary>
        /// This is Reseller Argument variable.
        /// </summary>
        public Boolean IsReseller;

        /// <summary>
        /// This is Resource_ContactSupport.
        /// </summary>
        public string Resource_ContactSupport;

        /// <summary>
        /// This is Resource_PrinoVexBlog.
        /// </summary>
        public string Resource_PrinoVexBlog;

        /// <summary>
        /// This is Resource_PrinoVexFAQs.
        /// </summary>
        public string Resource_PrinoVexFAQs;

        /// <summary>
        /// This is Resource_PrinoVexTicket.
        /// </summary>
        public string Resource_PrinoVexTicket;

        /// <summary>
        /// This is Resource_PrinoVexWarning.
        /// </summary>
        public string Resource_PrinoVexWarning;

        /// <summary>
        /// constructor for Aboutus parameters
        /// </summary>
        public AboutUsParams()
        {
            // Every string starts empty and IsReseller false, so a freshly built instance never
            // holds null. The fields are public, though, so callers can still set null later.
            CompanyName = string.Empty;
            Year = string.Empty;
            ProductName = string.Empty;
            ProductVersion = string.Empty;
            ProductWebSite = string.Empty;
            IsReseller = false;
            Resource_ContactSupport = string.Empty;
            Resource_PrinoVexBlog = string.Empty;
            Resource_PrinoVexFAQs = string.Empty;
            Resource_PrinoVexTicket = string.Empty;
            Resource_PrinoVexWarning = string.Empty;
        }
    }
}
