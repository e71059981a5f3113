using System.IO;
using System.Web;

namespace LORVETRO.GenericBL
{
    /// <summary>
    /// The texts of the site's message codes, from App_Data/Messages.txt ("code=text" lines).
    /// </summary>
    public static class MsgManager
    {
        public static string GetMsgCodeValue(string msgCode)
        {
            return CommonMethods.FindValue(File.ReadAllLines(Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data", "Messages.txt")), msgCode);
        }
    }
}
