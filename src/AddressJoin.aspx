<%@ Page Language="C#" Inherits="Welririx.Property.AddressJoin" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<html><body><form id="Form1" runat="server">
<wx:Grid ID="gdJoinCandidates" runat="server" Bind="Addresses">
  <wx:GridColumn ID="gcKey" runat="server" DisplayName="Key" Bind="AddressKey" />
  <wx:GridColumn ID="gcStNum" runat="server" DisplayName="Number" Bind="StreetNumber" />
  <wx:GridColumn ID="gcStName" runat="server" DisplayName="Street Name" Bind="StreetName" />
  <wx:GridColumn ID="gcCity" runat="server" DisplayName="City" Bind="City" />
  <wx:GridColumn ID="gcState" runat="server" DisplayName="State" Bind="State" />
  <wx:GridColumn ID="gcZip" runat="server" DisplayName="Zip" Bind="Zip" />
</wx:Grid>
</form></body></html>
