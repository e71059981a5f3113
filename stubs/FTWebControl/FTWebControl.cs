// Stand-in for the FTWebControl control library, which can't be had here:
// each control is the matching System.Web.UI.WebControls control, adding nothing.
using System.Web.UI.WebControls;

namespace FTWebControl
{
    public class FTWebLabel : Label { }

    public class FTWebButton : Button { }

    public class FTWebLinkButton : LinkButton { }

    public class FTWebLiteral : Literal { }
}
