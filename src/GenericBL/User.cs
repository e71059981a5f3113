namespace LORVETRO.GenericBL
{
    /// <summary>
    /// The signed-in user.
    /// </summary>
    public class User
    {
        public string UserId { get; set; }
        public string UserCode { get; set; }
        public string OCToken { get; set; }
        public int LoginMode { get; set; }
        public string ManagerVersion { get; set; }
        /// <summary>The market segment ids the user may trade in, comma-separated.</summary>
        public string LoginAllowed { get; set; }
        /// <summary>The product codes the user may trade, comma-separated.</summary>
        public string ProductAllowedForUser { get; set; }
        public string CRPProductTypesAllowed { get; set; }
        public bool MarginPlusAllowed { get; set; }
        public UserInfo UserInfo { get; set; }
    }
}
