<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Home.aspx.cs" Inherits="Home" %>
<%-- Stand-in for the hospital's entry page: it keeps a hospital id in the session. --%>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>Home</title>
</head>
<body>
    <form id="form1" runat="server">
        Hospital ID <asp:TextBox ID="txt_hid" runat="server"></asp:TextBox>
        <asp:Button ID="btn_go" runat="server" Text="Go" OnClick="btn_go_Click" />
    </form>
</body>
</html>
