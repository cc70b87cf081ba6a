namespace WelnoMex
{
    /// <summary>
    /// User-facing texts for the activation flow. The fields are public static and not readonly, so
    /// any caller can reassign them after the static constructor has run.
    /// </summary>
    static class MessageClass
    {
        public static string CaptionString;
        public static string Email_ID_NOT_PROPER; //= "Please insert the proper email id."; 
        public static string ENTER_ALL_DETAILS; //= "Please enter all details.";
        public static string Taper_Message;

        

       
        public static string ORDER_NOT_EXITS; //= "Order does not exist.";
        public static string ORDER_NO_INVALID; //= "Invalid order number.";
        public static string ORDER_CANCELLED; //= "Order cancelled.";
        public static string ORDER_REFUNDED; //= "This order is refunded.";
        public static string PROD_TITLE_NOT_MATCH; //= "Product name not matching.";
        public static string PROD_ALREADY_ACTIVATED; //= "This product is already activated.";
        
        public static string EMAIL_ADDR_NOT_EXISTS; //= "Email address is not matching.";
        public static string EMAIL_ADDR_INVALID; //= "Invalid email address.";
        
        public static string ACTIVATION_CODE_NOT_EXISTS; //= "Activation code not exist.";
        public static string ACTIVATION_CODE_INVALID; //= "Invalid activation code.";

        public static string NO_OF_USERS_LIMIT_REACHED; //= "User limit reached.";

        public static string LICENSE_EXPIRED; //= "License expired.";

        

        /// <summary>
        /// Runs before any field is first read, so every message is set by then. The trailing
        /// comments on the declarations repeat these texts; keep both in step when changing one.
        /// </summary>
        static MessageClass()
        {
            // Used as the alert caption when these messages are shown.
            CaptionString = "PrinoVex Activation";
            Email_ID_NOT_PROPER = "Please insert the proper email id.";
            ENTER_ALL_DETAILS = "Please enter all details.";
            // Shown when the stored activation data or the exe hashes do not match the current
            // install.
            Taper_Message = "Problem occurs while license validation. Please contact support@vendor.example.";
            ORDER_NOT_EXITS = "Order does not exist.";
            ORDER_NO_INVALID = "Invalid order number.";
            ORDER_CANCELLED = "Order cancelled.";
            ORDER_REFUNDED = "This order is refunded.";
            PROD_TITLE_NOT_MATCH = "Product name not matching.";
            PROD_ALREADY_ACTIVATED = "This product is already activated.";
            EMAIL_ADDR_NOT_EXISTS = "Email address is not matching.";
            EMAIL_ADDR_INVALID = "Invalid email address.";
            ACTIVATION_CODE_NOT_EXISTS = "Activation code not exist.";
            ACTIVATION_CODE_INVALID = "Invalid activation code.";
            NO_OF_USERS_LIMIT_REACHED = "User limit reached.";
            LICENSE_EXPIRED = "License expired.";
        }

       
    }
}
