<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TopMenu.ascx.cs" Inherits="TopMenu" %>
<a id="Default" runat="server" href="~/Default.aspx">Backlog</a>
