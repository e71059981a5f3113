using System.Web;

namespace LORVETRO.GenericBL
{
    public static class Utility
    {
        /// <summary>
        /// The link to the named stylesheet under css/.
        /// </summary>
        public static string IncludeCSS(string cssName)
        {
            return "<link href=\"" + VirtualPathUtility.ToAbsolute("~/css/" + cssName + ".css") + "\" rel=\"stylesheet\" type=\"text/css\" />";
        }
    }
}
