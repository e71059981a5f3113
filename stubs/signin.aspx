<%-- Stand-in for the trading system's sign-in, which is not rebuilt: it signs in, with no password,
     the user that the request's parameters describe, and gives it the UserInfo in Web.config's appSettings. --%>
<%@ Page Language="C#" EnableSessionState="True" %>
<%@ Import Namespace="System.Configuration" %>
<%@ Import Namespace="LORVETRO.GenericBL" %>
<script runat="server">
    string Param(string name)
    {
        return Request[name] ?? string.Empty;
    }

    void Page_Load(object sender, EventArgs e)
    {
        User user = new User();
        user.UserId = Param("UserId");
        user.UserCode = Param("UserCode");
        user.OCToken = Param("OCToken");
        user.LoginMode = Param("LoginMode") == string.Empty ? 0 : Convert.ToInt32(Param("LoginMode"));
        user.ManagerVersion = Param("ManagerVersion");
        user.LoginAllowed = Param("LoginAllowed");
        user.ProductAllowedForUser = Param("ProductAllowedForUser");
        user.CRPProductTypesAllowed = Param("CRPProductTypesAllowed");
        user.MarginPlusAllowed = Param("MarginPlusAllowed") == "true";
        user.UserInfo = new UserInfo();
        user.UserInfo.WEBADMINConString = ConfigurationManager.AppSettings["WEBADMINConString"];
        user.UserInfo.OCTransactionDBConString = ConfigurationManager.AppSettings["OCTransactionDBConString"];
        user.UserInfo.OCMsmqpath = ConfigurationManager.AppSettings["OCMsmqpath"];
        Session[SessionManager.LOGGEDIN_USER_KEY] = user;
        Response.Write("Signed in " + HttpUtility.HtmlEncode(user.UserId));
    }
</script>
