<%@ Control Language="C#" Inherits="Welririx.Property.USAddressBulkUpdate" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:GroupBox ID="gbAddr" runat="server">
  Number <wx:EditBox ID="ebStNum" runat="server" Bind="StreetNumber" /><br/>
  Pre Direction <wx:EditBox ID="ebPreDir" runat="server" Bind="PreDirection" /><br/>
  Street Name <wx:EditBox ID="ebStName" runat="server" Bind="StreetName" /><br/>
  Suffix <wx:EditBox ID="ebSuffix" runat="server" Bind="Suffix" /><br/>
  Post Direction <wx:EditBox ID="ebPostDir" runat="server" Bind="PostDirection" /><br/>
  City <wx:EditBox ID="ebCity" runat="server" Bind="City" /><br/>
  State <wx:EditBox ID="ebState" runat="server" Bind="State" /><br/>
  Zip <wx:EditBox ID="ebZip" runat="server" Bind="Zip" /><br/>
  Expire Date <wx:EditBox ID="EditBox1" runat="server" Bind="ExpireDate" /><br/>
</wx:GroupBox>
<wx:Grid ID="grdAddressPopup" runat="server">
  <wx:GridColumn ID="gcKey" runat="server" DisplayName="Key" Bind="AddressKey" />
  <wx:GridColumn ID="gcStNum" runat="server" DisplayName="Number" Bind="StreetNumber" />
  <wx:GridColumn ID="gcStName" runat="server" DisplayName="Street Name" Bind="StreetName" />
  <wx:GridColumn ID="gcCity" runat="server" DisplayName="City" Bind="City" />
  <wx:GridColumn ID="gcExpDate" runat="server" DisplayName="Expire Date" Bind="ExpireDate" />
</wx:Grid>
