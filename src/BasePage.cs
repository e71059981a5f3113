using System.Web.UI;

namespace LORVETRO
{
    /// <summary>
    /// The base class of the site's pages.
    /// </summary>
    public class BasePage : Page
    {
    }
}
