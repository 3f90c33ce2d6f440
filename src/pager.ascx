<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="pager.ascx.cs" Inherits="Pager" %>
<asp:Panel ID="pnlPager" runat="server" EnableViewState="false" />
