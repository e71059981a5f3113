<%@ Page Language="C#" Inherits="LORVETRO.PositionConversion" %>
<%@ Register TagPrefix="ft" Namespace="FTWebControl" Assembly="FTWebControl" %>
<!DOCTYPE html>
<html>
<head>
    <title>Position Conversion</title>
    <%= strCSS %>
    <script type="text/javascript">
        function ClosePage() { window.close(); }
        function CopyQty() { document.getElementById('hidPosQty').value = document.getElementById('txtQty').value; }
    </script>
</head>
<body>
    <form id="frmPosConv" runat="server">
        <input type="hidden" id="hidPosQty" runat="server" />
        <div id="ocDiv" runat="server">
            <div id="divConv" runat="server"></div>
            <ft:FTWebLabel ID="FTWebLabel4" runat="server" Text="Scrip" />
            <ft:FTWebLabel ID="lblScripDesc" runat="server" /><br />
            <ft:FTWebLabel ID="FTWebLabel1" runat="server" Text="From" />
            <asp:DropDownList ID="drpFromProduct" runat="server" /><br />
            <ft:FTWebLabel ID="FTWebLabel2" runat="server" Text="To" />
            <asp:DropDownList ID="drpToProduct" runat="server" /><br />
            <ft:FTWebLabel ID="FTWebLabel3" runat="server" Text="Quantity" />
            <asp:TextBox ID="txtQty" runat="server" /><br />
            <ft:FTWebButton ID="imgSubmit" runat="server" Text="Submit" OnClientClick="CopyQty();" OnClick="imgSubmit_Click" />
            <ft:FTWebButton ID="ImageCLear" runat="server" Text="Clear" OnClientClick="document.getElementById('txtQty').value = ''; return false;" />
            <asp:CustomValidator ID="cvPosCon" runat="server" Display="None" OnServerValidate="cvScripProfile_ServerValidate" />
            <asp:ValidationSummary ID="vsPosConv" runat="server" />
            <ft:FTWebLabel ID="lblStatus" runat="server" />
        </div>
        <div id="divDisplayCipher" runat="server">
            <ft:FTWebLabel ID="lblAuthMsg" runat="server" /><br />
            <ft:FTWebLabel ID="lblCipherMsg" runat="server" />
            <%= passwordCaption %> <input type="password" id="txtOtp" runat="server" />
            <ft:FTWebButton ID="btnAuth" runat="server" />
            <ft:FTWebButton ID="btnCancel" runat="server" Text="Cancel" />
        </div>
        <div id="divGenCipher" runat="server">
            <ft:FTWebLinkButton ID="hpGenerateCipher" runat="server" />
        </div>
        <div id="divDisclaimer" runat="server">
            <ft:FTWebLiteral ID="tnc" runat="server" />
        </div>
    </form>
</body>
</html>
