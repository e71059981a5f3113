using System.Web;

namespace LORVETRO.GenericBL
{
    /// <summary>
    /// What the session holds.
    /// </summary>
    public static class SessionManager
    {
        public const string LOGGEDIN_USER_KEY = "LoggedinUser";

        /// <summary>
        /// Gets the signed-in user, or null.
        /// </summary>
        public static User GetLoggedinUser
        {
            get { return HttpContext.Current.Session[LOGGEDIN_USER_KEY] as User; }
        }
    }
}
