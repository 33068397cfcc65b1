<%@ Page Language="C#" Inherits="Welririx.Property.AddressBulkUpdateResult" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<html><body><form id="Form1" runat="server">
<wx:NavigationBar ID="navigationbar" runat="server" />
<wx:Grid ID="specificErrors" runat="server">
  <wx:GridColumn ID="GridColumn1" runat="server" DisplayName="Address" Bind="Component.StringRepresentation" />
  <wx:GridColumn ID="GridColumn2" runat="server" DisplayName="Code" Bind="Code" />
  <wx:GridColumn ID="GridColumn3" runat="server" DisplayName="Message" Bind="Message" />
</wx:Grid>
<wx:Grid ID="generalErrors" runat="server">
  <wx:GridColumn ID="error" runat="server" DisplayName="Error" Bind="Message" />
</wx:Grid>
</form></body></html>
