using System.Web;

namespace ASP
{
    /// <summary>
    /// The site's application class; Global.asax makes it the application's class.
    /// </summary>
    public class global_asax : HttpApplication
    {
    }
}
