namespace LORVETRO.GenericBL
{
    /// <summary>
    /// Where the signed-in user's data and orders go.
    /// </summary>
    public class UserInfo
    {
        public string WEBADMINConString { get; set; }
        public string OCTransactionDBConString { get; set; }
        /// <summary>The path of the order gateway's message queue.</summary>
        public string OCMsmqpath { get; set; }
    }
}
