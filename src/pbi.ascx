<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="pbi.ascx.cs" Inherits="ProductBacklogItemDetail" %>
<asp:Panel ID="pnlProductDetails" runat="server">
    <asp:Label ID="lblPBIEditError" runat="server" />
    <asp:HiddenField ID="hdnPBIWebServiceResult" runat="server" Value="0" />
    <asp:HiddenField ID="txtProductID" runat="server" />
    <asp:HiddenField ID="txtID" runat="server" />
    <p>Title <asp:TextBox ID="txtTitle" runat="server" /></p>
    <p>Description <asp:TextBox ID="txtDescription" runat="server" /></p>
    <p>Goals <asp:TextBox ID="txtGoals" runat="server" /></p>
    <p>Source <asp:TextBox ID="txtSource" runat="server" /></p>
    <p>Order <asp:TextBox ID="txtOrder" runat="server" /></p>
    <p>Baseline work <asp:TextBox ID="txtBaseline" runat="server" /></p>
    <p>Status <asp:DropDownList ID="drpStatus" runat="server" /></p>
    <p>Priority <asp:DropDownList ID="drpPriority" runat="server" /></p>
    <p>Category <asp:DropDownList ID="drpCategory" runat="server" /></p>
    <p>Owner <asp:DropDownList ID="drpOwner" runat="server" /></p>
    <asp:Button ID="btnSavePBI" runat="server" Text="Save" OnClick="btnSavePBI_Click" />
</asp:Panel>
