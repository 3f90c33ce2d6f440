<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Microsoft.Tools.ETools.eScrumWeb._Default" %>
<%@ Register TagPrefix="uc" TagName="TopMenu" Src="~/TopMenu.ascx" %>
<%@ Register TagPrefix="uc" TagName="Pager" Src="~/pager.ascx" %>
<%@ Register TagPrefix="uc" TagName="PBI" Src="~/pbi.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Product backlog</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:TopMenu ID="TopMenu1" runat="server" />
        <uc:Pager ID="pgrTop" runat="server" OnPageIndexChanged="Pager_PageIndexChanged" OnPageSizeChanged="Pager_PageSizeChanged" />
        <asp:GridView ID="grdItems" runat="server" />
        <uc:Pager ID="pgrBottom" runat="server" OnPageIndexChanged="Pager_PageIndexChanged" OnPageSizeChanged="Pager_PageSizeChanged" />
        <uc:PBI ID="pbiDetail" runat="server" OnSaveClick="pbiDetail_SaveClick" />
    </form>
</body>
</html>
