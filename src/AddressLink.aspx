<%@ Page Language="C#" Inherits="Welririx.Property.AddressLink" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<html><body><form id="Form1" runat="server">
<wx:NavigationBar ID="nbStreetNameView" runat="server" />
<wx:GroupBox ID="gbMain" runat="server">
  <wx:Grid ID="leftGrid" runat="server">
    <wx:GridColumn ID="left_primaryCol" runat="server" DisplayName="Key" Bind="AddressKey" />
    <wx:GridColumn ID="GridColumn1" runat="server" DisplayName="Address" Bind="StringRepresentation" />
    <wx:GridColumn ID="gcMagic" runat="server" DisplayName="Street Name" Bind="StreetName" />
  </wx:Grid>
</wx:GroupBox>
<wx:GroupBox ID="GroupBox2" runat="server">
  <wx:Grid ID="rightGrid" runat="server">
    <wx:GridColumn ID="right_primaryKey" runat="server" DisplayName="Key" Bind="ParcelKey" />
    <wx:GridColumn ID="GridColumn2" runat="server" DisplayName="Parcel ID" Bind="ParcelID" />
  </wx:Grid>
</wx:GroupBox>
<wx:GroupBox ID="gbMain2" runat="server">
  <wx:Label ID="lblCreateLink" runat="server" />
</wx:GroupBox>
<wx:GroupBox ID="GroupBox1" runat="server">
  <wx:Grid ID="linkGrid" runat="server">
    <wx:GridColumn ID="linkGrid_linkKey" runat="server" DisplayName="Key" Bind="AddressParcelLinkKey" />
    <wx:GridColumn ID="GridColumn3" runat="server" DisplayName="Address" Bind="Address.StringRepresentation" />
    <wx:GridColumn ID="GridColumn4" runat="server" DisplayName="Parcel ID" Bind="Parcel.ParcelID" />
    <wx:GridColumn ID="GRIDCOLUMN5" runat="server" DisplayName="Address Key" Bind="Address.AddressKey" />
  </wx:Grid>
</wx:GroupBox>
</form></body></html>
